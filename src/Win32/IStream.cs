using System;
using System.Runtime.InteropServices;

namespace Brimerel.GCMS.Win32
{
   /// <summary>
   /// The OLE IStream interface, declared in vtable order up to Stat. Failing HRESULTs become
   /// exceptions, and each method's out-value is its return value.
   /// </summary>
   [ComImport]
   [Guid("0000000C-0000-0000-C000-000000000046")]
   [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface IStream
   {
      /// <summary>
      /// Reads up to cb bytes into the array at its offset and returns the number of bytes read.
      /// </summary>
      int Read(ArrayWithOffset pv, int cb);

      /// <summary>
      /// Writes cb bytes from the array at its offset and returns the number of bytes written.
      /// </summary>
      int Write(ArrayWithOffset pv, int cb);

      /// <summary>
      /// Moves the seek pointer and returns the new position.
      /// </summary>
      long Seek(long offset, StreamSeek origin);

      /// <summary>
      /// Changes the size of the stream.
      /// </summary>
      void SetSize(long libNewSize);

      /// <summary>
      /// Copies bytes to another stream; declared to keep the vtable order.
      /// </summary>
      void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten);

      /// <summary>
      /// Commits the changes made to a transacted stream.
      /// </summary>
      void Commit(StgCommit grfCommitFlags);

      /// <summary>
      /// Discards the changes made to a transacted stream; declared to keep the vtable order.
      /// </summary>
      void Revert();

      /// <summary>
      /// Restricts access to a range of bytes; declared to keep the vtable order.
      /// </summary>
      void LockRegion(long libOffset, long cb, int dwLockType);

      /// <summary>
      /// Removes a range restriction; declared to keep the vtable order.
      /// </summary>
      void UnlockRegion(long libOffset, long cb, int dwLockType);

      /// <summary>
      /// Gets the statistics of the stream.
      /// </summary>
      void Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, StatFlag grfStatFlag);
   }
}
