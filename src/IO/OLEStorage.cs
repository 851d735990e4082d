using System;
using System.Runtime.InteropServices;
using Brimerel.GCMS.Win32;

namespace Brimerel.GCMS.IO
{
   /// <summary>
   /// Wraps an OLE structured storage, either the root storage of a compound file or one of its
   /// sub-storages.
   /// </summary>
   public class OLEStorage : IDisposable
   {
      /// <summary>
      /// Null once disposed.
      /// </summary>
      private IStorage m_storage;

      /// <summary>
      /// Opens the compound file with the given name.
      /// </summary>
      /// <param name="filename">The name of the compound file.</param>
      /// <param name="mode">The storage mode.</param>
      public OLEStorage(string filename, StgMode mode)
         : this(Ole32.StgOpenStorage(filename, null, mode, IntPtr.Zero, 0))
      {
      }

      private OLEStorage(IStorage storage)
      {
         m_storage = storage;
      }

      /// <summary>
      /// Gets the underlying IStorage.
      /// </summary>
      public IStorage Storage
      {
         get { return m_storage; }
      }

      /// <summary>
      /// Opens the named sub-storage of this storage.
      /// </summary>
      /// <param name="name">The name of the sub-storage.</param>
      /// <param name="mode">The storage mode.</param>
      /// <returns>The sub-storage, to be disposed by the caller.</returns>
      public OLEStorage OpenStorage(string name, StgMode mode)
      {
         return new OLEStorage(m_storage.OpenStorage(name, null, mode, IntPtr.Zero, 0));
      }

      /// <summary>
      /// Releases the storage's COM object; a second call does nothing.
      /// </summary>
      public void Dispose()
      {
         if (m_storage != null)
         {
            Marshal.ReleaseComObject(m_storage);
            m_storage = null;
         }
      }
   }
}
