using System;
using System.Runtime.InteropServices;

namespace Brimerel.GCMS.Win32
{
   /// <summary>
   /// STGM flags for opening storages and streams.
   /// </summary>
   [Flags]
   public enum StgMode
   {
      Read = 0x0,
      Write = 0x1,
      ReadWrite = 0x2,
      ShareExclusive = 0x10,
      Create = 0x1000
   }

   /// <summary>
   /// STATFLAG values for IStream.Stat.
   /// </summary>
   public enum StatFlag
   {
      NoName = 1
   }

   /// <summary>
   /// STREAM_SEEK origins for IStream.Seek.
   /// </summary>
   public enum StreamSeek
   {
      Set = 0,
      Current = 1,
      End = 2
   }

   /// <summary>
   /// STGC flags for IStream.Commit.
   /// </summary>
   public enum StgCommit
   {
      Default = 0
   }

   /// <summary>
   /// Functions of ole32.dll.
   /// </summary>
   public static class Ole32
   {
      /// <summary>
      /// Opens the root storage of a compound file. A failing HRESULT becomes an exception.
      /// </summary>
      [DllImport("ole32.dll", PreserveSig = false)]
      public static extern IStorage StgOpenStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IStorage pstgPriority, StgMode grfMode, IntPtr snbExclude, int reserved);
   }
}
