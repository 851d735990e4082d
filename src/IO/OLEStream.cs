/*
 * Wraps a COM IStream so a structured-storage stream can be used wherever a .NET Stream is
 * expected. It is built from a raw pointer, an IStream, or a storage plus stream name; in the last
 * case the Create flag in the mode decides between creating and opening the stream. Reads, writes,
 * seeks and size changes go straight to the IStream, and COM failures are rethrown as IOException.
 * CanRead, CanWrite and Length call Stat on every use instead of caching. Flush commits only when
 * the access mode allows writing. Dispose commits and then releases the COM object, while Detach
 * drops the reference without releasing it; after either, members that check IsDisposed throw
 * ObjectDisposedException.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Brimerel.GCMS.Win32;

namespace Brimerel.GCMS.IO
{
   /// <summary>
   /// Exposes an OLE structured storage stream as a <see cref="Stream"/>.
   /// </summary>
   public class OLEStream : Stream
   {
      /// <summary>
      /// Null here means disposed or detached; IsDisposed reads nothing else.
      /// </summary>
      private IStream m_stream;

      /// <summary>
      /// Initializes a new instance of the <see cref="OLEStream"/> class from an unmanaged IStream pointer.
      /// </summary>
      /// <param name="stream">The IStream pointer.</param>
      public OLEStream(IntPtr stream)
         : this(Marshal.GetObjectForIUnknown(stream) as IStream)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="OLEStream"/> class.
      /// </summary>
      /// <param name="stream">The IStream.</param>
      public OLEStream(IStream stream)
      {
         m_stream = stream;
      }

      /// <summary>
      /// Opens or creates the named stream in the given storage.
      /// </summary>
      /// <param name="storage">The storage.</param>
      /// <param name="streamName">Name of the stream.</param>
      /// <param name="mode">The storage mode.</param>
      public OLEStream(OLEStorage storage, string streamName, StgMode mode)
         : this(storage.Storage, streamName, mode)
      {
      }

      /// <summary>
      /// Opens or creates the named stream in the given storage.
      /// </summary>
      /// <param name="storage">The storage.</param>
      /// <param name="streamName">Name of the stream.</param>
      /// <param name="mode">The storage mode.</param>
      public OLEStream(IStorage storage, string streamName, StgMode mode)
      {
         // Any mode that carries Create goes to CreateStream, as Save does for its Data and Text
         // streams; modes without it, such as the ShareExclusive that Load uses, open a stream
         // that must already exist.
         if ((mode & StgMode.Create) != 0)
         {
            m_stream = storage.CreateStream(streamName, mode, 0, 0);
         }
         else
         {
            // The second and fourth arguments are passed as zero because this call takes no extra
            // options.
            m_stream = storage.OpenStream(streamName, IntPtr.Zero, mode, 0);
         }
      }

      /// <summary>
      /// Gets the underlying IStream.
      /// </summary>
      public IStream BaseStream
      {
         get { return m_stream; }
         // Derived types can swap in another IStream here, and setting null makes the wrapper read
         // as disposed.
         protected set { m_stream = value; }
      }

      /// <summary>
      /// Gets a value indicating whether this stream has been disposed or detached.
      /// </summary>
      public bool IsDisposed
      {
         get { return m_stream == null; }
      }

      public override bool CanRead
      {
         get
         {
            if (IsDisposed)
            {
               throw new ObjectDisposedException("OLEStream");
            }
            System.Runtime.InteropServices.ComTypes.STATSTG stat;
            m_stream.Stat(out stat, StatFlag.NoName);
            // Only the low two bits of grfMode hold the access mode, so the mask drops share and
            // create flags; with ReadWrite | ShareExclusive the masked value is ReadWrite, and
            // CanRead returns true.
            StgMode access = (StgMode)(stat.grfMode & 3);
            return access == StgMode.Read || access == StgMode.ReadWrite;
         }
      }

      public override bool CanWrite
      {
         get
         {
            if (IsDisposed)
            {
               throw new ObjectDisposedException("OLEStream");
            }
            System.Runtime.InteropServices.ComTypes.STATSTG stat;
            m_stream.Stat(out stat, StatFlag.NoName);
            StgMode access = (StgMode)(stat.grfMode & 3);
            return access == StgMode.Write || access == StgMode.ReadWrite;
         }
      }

      public override bool CanSeek
      {
         // Always true, and it does not check for disposal the way the other properties do.
         get { return true; }
      }

      public override long Length
      {
         get
         {
            if (IsDisposed)
            {
               throw new ObjectDisposedException("OLEStream");
            }
            System.Runtime.InteropServices.ComTypes.STATSTG stat;
            m_stream.Stat(out stat, StatFlag.NoName);
            // cbSize is the stream's full size in bytes, whatever the current seek position.
            return stat.cbSize;
         }
      }

      public override long Position
      {
         get
         {
            if (IsDisposed)
            {
               throw new ObjectDisposedException("OLEStream");
            }
            // A zero move from the current position returns the offset without moving it.
            return m_stream.Seek(0L, StreamSeek.Current);
         }
         set
         {
            if (IsDisposed)
            {
               throw new ObjectDisposedException("OLEStream");
            }
            m_stream.Seek(value, StreamSeek.Set);
         }
      }

      /// <summary>
      /// Flushes the stream and releases the reference to the underlying IStream without releasing it.
      /// </summary>
      public void Detach()
      {
         // Flush runs first so pending writes are committed, and it throws if the stream is
         // already detached or disposed.
         Flush();
         // The COM object is not released, so whoever supplied it still owns it, and a later
         // Dispose does nothing.
         m_stream = null;
      }

      public override int Read(byte[] buffer, int offset, int count)
      {
         if (buffer == null)
         {
            throw new ArgumentNullException("buffer");
         }
         // The range check runs before the sign checks, so offset -1 with count 5 on a 10-byte
         // buffer passes here (sum 4) and fails on the offset check below.
         if (offset + count > buffer.Length)
         {
            throw new InvalidOperationException("Offset + count must be withing range of buffer.");
         }
         if (offset < 0)
         {
            throw new ArgumentOutOfRangeException("offset");
         }
         if (count < 0)
         {
            throw new ArgumentOutOfRangeException("count");
         }
         if (IsDisposed)
         {
            throw new ObjectDisposedException("OLEStream");
         }
         try
         {
            // The buffer is passed from the given offset, and the return is the byte count
            // actually read; near the end of the stream it can be less than count, and zero at the
            // end.
            return m_stream.Read(new ArrayWithOffset(buffer, offset), count);
         }
         catch (Exception ex)
         {
            throw new IOException("Error reading from OLE stream.", ex);
         }
      }

      public override void Write(byte[] buffer, int offset, int count)
      {
         if (buffer == null)
         {
            throw new ArgumentNullException("buffer");
         }
         if (offset + count > buffer.Length)
         {
            throw new InvalidOperationException("Offset + count must be withing range of buffer.");
         }
         if (offset < 0)
         {
            throw new ArgumentOutOfRangeException("offset");
         }
         if (count < 0)
         {
            throw new ArgumentOutOfRangeException("count");
         }
         if (IsDisposed)
         {
            throw new ObjectDisposedException("OLEStream");
         }
         // A zero-length write never reaches the COM call.
         if (count > 0)
         {
            int written = 0;
            try
            {
               written = m_stream.Write(new ArrayWithOffset(buffer, offset), count);
            }
            catch (Exception ex)
            {
               throw new IOException("Error writing to OLE stream.", ex);
            }
            // A partial write is treated as a failure rather than being retried.
            if (written != count)
            {
               throw new IOException("Error writing to OLE stream.");
            }
         }
      }

      public override void SetLength(long value)
      {
         if (IsDisposed)
         {
            throw new ObjectDisposedException("OLEStream");
         }
         try
         {
            m_stream.SetSize(value);
         }
         catch (Exception ex)
         {
            throw new IOException("Error setting OLE stream size.", ex);
         }
      }

      public override long Seek(long offset, SeekOrigin origin)
      {
         if (IsDisposed)
         {
            throw new ObjectDisposedException("OLEStream");
         }
         StreamSeek seekMode;
         switch (origin)
         {
            case SeekOrigin.Current:
               seekMode = StreamSeek.Current;
               break;
            case SeekOrigin.End:
               seekMode = StreamSeek.End;
               break;
            case SeekOrigin.Begin:
            // Any origin that is not Current or End is treated as Begin.
            default:
               seekMode = StreamSeek.Set;
               break;
         }
         try
         {
            return m_stream.Seek(offset, seekMode);
         }
         catch (Exception ex)
         {
            throw new IOException("Error seeking in OLE stream.", ex);
         }
      }

      public override void Flush()
      {
         if (IsDisposed)
         {
            throw new ObjectDisposedException("OLEStream");
         }
         // On a read-only stream Flush does nothing, so Dispose also works on streams opened for
         // reading.
         if (CanWrite)
         {
            try
            {
               m_stream.Commit(StgCommit.Default);
            }
            catch (Exception ex)
            {
               throw new IOException("Error flushing OLE stream.", ex);
            }
         }
      }

      protected override void Dispose(bool disposing)
      {
         // Dispose commits and then releases the wrapper, even when the commit fails. A second
         // Dispose, or a Dispose after Detach, skips both steps.
         if (disposing && !IsDisposed)
         {
            try
            {
               Flush();
            }
            finally
            {
               Marshal.ReleaseComObject(m_stream);
               m_stream = null;
            }
         }
         base.Dispose(disposing);
      }
   }
}
