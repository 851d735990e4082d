using Brimerel.GCMS.IO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Brimerel.GCMS.Win32;

namespace Brimerel.GCMS.Data
{
   /// <summary>
   /// Abstract base class for instrument method settings.
   /// </summary>
   /// <typeparam name="TMethod">The derived class that this inherits from.</typeparam>
   public abstract class InstrumentMethod<TMethod> : InstrumentSettings<TMethod>
      where TMethod : InstrumentMethod<TMethod>
   {
      /// <summary>
      /// Gets the method text to be stored in the OLE storage Text stream.
      /// </summary>
      /// <param name="list">The list where we stuff the method text.</param>
      public abstract void AppendMethodText(IList<string> list);

      /// <summary>
      /// Loads the method with the specified filename.  If the method cannot be loaded,
      /// null is returned.
      /// </summary>
      /// <param name="filename">The filename of the .meth file.</param>
      /// <returns>The instrument method.</returns>
      public static TMethod Load(string filename)
      {
         // The file layout is a sub-storage named after InstrumentName, holding a "Data" stream of
         // gzip XML. Any failure, including a missing file or sub-storage, returns null.
         TMethod method = null;
         try
         {
            using (OLEStorage storage = new OLEStorage(filename, StgMode.ShareExclusive))
            {
               // A missing InstrumentName attribute also throws here, so it too ends as null.
               using (OLEStorage device = storage.OpenStorage(InstrumentSettings<TMethod>.InstrumentName, StgMode.ShareExclusive))
               {
                  using (System.IO.Stream stream = new OLEStream(device, "Data", StgMode.ShareExclusive))
                  {
                     method = Read(stream);
                  }
               }
            }
         }
         catch (Exception)
         {
            // Null means "could not load"; callers never see the exception.
            method = null;
         }
         return method;
      }

      /// <summary>
      /// Loads an instrument method from an IStorage that is given as an IntPtr.
      /// </summary>
      /// <param name="storagePtr">The IStorage object as an IntPtr (IUknown).</param>
      /// <returns>The TMethod.</returns>
      public static TMethod Load(IntPtr storagePtr)
      {
         // The pointer's object is wrapped for managed use, and the wrapper is released in finally
         // whether or not the load succeeds.
         IStorage storage = Marshal.GetObjectForIUnknown(storagePtr) as IStorage;
         try
         {
            return Load(storage);
         }
         finally
         {
            Marshal.ReleaseComObject(storage);
         }
      }

      /// <summary>
      /// Loads an instrument method from an IStorage object.
      /// </summary>
      /// <param name="storage">The IStorage object.</param>
      /// <returns></returns>
      public static TMethod Load(IStorage storage)
      {
         // Here "Data" is read directly from the given storage, not from a sub-storage named after
         // the instrument as in the file overload.
         TMethod method = null;
         try
         {
            using (System.IO.Stream stream = new OLEStream(storage, "Data", StgMode.ShareExclusive))
            {
               method = Read(stream);
            }
         }
         catch (Exception)
         {
            method = null;
         }
         return method;
      }

      /// <summary>
      /// Saves the method to a storage given as an unmanaged IStorage pointer.
      /// </summary>
      /// <param name="storagePtr">IStorage pointer for the windows storage.</param>
      /// <returns>True if successful, otherwise false.</returns>
      public bool Save(IntPtr storagePtr)
      {
         // The wrapper is released in finally, as in Load(IntPtr).
         IStorage storage = Marshal.GetObjectForIUnknown(storagePtr) as IStorage;
         try
         {
            return Save(storage);
         }
         finally
         {
            Marshal.ReleaseComObject(storage);
         }
      }

      /// <summary>
      /// Saves the method to the specified storage.
      /// </summary>
      /// <param name="storage">The storage.</param>
      /// <returns>True if successful, otherwise false.</returns>
      public bool Save(IStorage storage)
      {
         if (storage == null)
         {
            // This is the only failure that throws; all others return false.
            throw new ArgumentNullException("storage", "Storage parameter is null.");
         }

         try
         {
            // Create makes OLEStream call CreateStream, which replaces any existing stream of the
            // same name. "Data" is written before "Text", and a failed "Data" write leaves "Text"
            // untouched.
            using (System.IO.Stream stream = new OLEStream(storage, "Data", StgMode.ReadWrite | StgMode.ShareExclusive | StgMode.Create))
            {
               if (!Write(stream))
               {
                  return false;
               }
            }

            // Each stream is disposed, and so committed, before the next is created.
            using (System.IO.Stream stream = new OLEStream(storage, "Text", StgMode.ReadWrite | StgMode.ShareExclusive | StgMode.Create))
            {
               if (!WriteText(stream))
               {
                  return false;
               }
            }
         }
         catch (Exception)
         {
            return false;
         }
         return true;
      }

      /// <summary>
      /// Takes an unmanaged IStream and writes the instrument method settings to it.
      /// </summary>
      /// <param name="oleStream">The OLE stream.</param>
      /// <returns>True if successful; otherwise false.</returns>
      public bool Write(IntPtr oleStream)
      {
         // Disposing the OLEStream commits it and releases its wrapper of the pointer.
         using (System.IO.Stream stream = new OLEStream(oleStream))
         {
            return Write(stream);
         }
      }

      /// <summary>
      /// Takes an unmanaged OLE stream and writes the method text to it.
      /// </summary>
      /// <param name="oleStream">The IStream recieving the text.</param>
      /// <returns>True if successful; otherwise false.</returns>
      public bool WriteText(IntPtr oleStream)
      {
         using (System.IO.Stream stream = new OLEStream(oleStream))
         {
            return WriteText(stream);
         }
      }

      /// <summary>
      /// Lines are written as UTF-16 little-endian with no byte order mark, each ended by "\n"
      /// only. For example, "Oven" becomes 10 bytes: 4 characters plus the newline, at 2 bytes
      /// each.
      /// </summary>
      public bool WriteText(System.IO.Stream stream)
      {
         try
         {
            IList<string> text = GetMethodText();
            foreach (string str in text)
            {
               // An exception thrown by AppendMethodText is also caught here and returns false.
               byte[] line = Encoding.Unicode.GetBytes(str + "\n");
               stream.Write(line, 0, line.Length);
            }
         }
         catch (Exception)
         {
            return false;
         }
         return true;
      }

      /// <summary>
      /// Each call builds a fresh list, filled by the derived AppendMethodText.
      /// </summary>
      public IList<string> GetMethodText()
      {
         List<string> text = new List<string>();
         AppendMethodText(text);
         return text;
      }
   }
}
