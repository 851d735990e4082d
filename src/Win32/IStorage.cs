using System;
using System.Runtime.InteropServices;

namespace Brimerel.GCMS.Win32
{
   /// <summary>
   /// The OLE IStorage interface, declared in vtable order up to OpenStorage. Failing HRESULTs
   /// become exceptions, and each method's out-value is its return value.
   /// </summary>
   [ComImport]
   [Guid("0000000B-0000-0000-C000-000000000046")]
   [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface IStorage
   {
      /// <summary>
      /// Creates a stream in this storage, or replaces one of the same name.
      /// </summary>
      IStream CreateStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, StgMode grfMode, int reserved1, int reserved2);

      /// <summary>
      /// Opens an existing stream of this storage.
      /// </summary>
      IStream OpenStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IntPtr reserved1, StgMode grfMode, int reserved2);

      /// <summary>
      /// Creates a sub-storage; declared to keep the vtable order.
      /// </summary>
      IStorage CreateStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, StgMode grfMode, int reserved1, int reserved2);

      /// <summary>
      /// Opens an existing sub-storage of this storage.
      /// </summary>
      IStorage OpenStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IStorage pstgPriority, StgMode grfMode, IntPtr snbExclude, int reserved);
   }
}
