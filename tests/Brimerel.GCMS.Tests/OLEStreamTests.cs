/*
 * HostStream implements the Win32 IStream over a MemoryStream and has switches for the reported
 * mode, a commit counter and short writes. The tests wrap it in an OLEStream and check reading,
 * writing and seeking, access rights taken from the mode, argument checks, short writes and
 * Detach. Each test ends with Detach, the call that commits and lets go of the host stream.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Brimerel.GCMS.IO;
using Brimerel.GCMS.Win32;
using Xunit;
using IStream = Brimerel.GCMS.Win32.IStream;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;

namespace Brimerel.GCMS.Tests
{
    /// <summary>
    /// The host's part: an IStream over memory, as a host program hands one to the library.
    /// </summary>
    internal class HostStream : IStream
    {
        public readonly MemoryStream Data = new MemoryStream();
        /// <summary>
        /// Stat reports this as grfMode, and OLEStream's CanRead and CanWrite are expected to
        /// follow it.
        /// </summary>
        public StgMode Mode = StgMode.ReadWrite;
        public int Commits;
        public bool ShortWrites;

        public int Read(ArrayWithOffset pv, int cb) { return Data.Read((byte[])pv.GetArray(), pv.GetOffset(), cb); }

        public int Write(ArrayWithOffset pv, int cb)
        {
            Data.Write((byte[])pv.GetArray(), pv.GetOffset(), cb);
            // All bytes are still stored. Only the reported count is one short, which OLEStream
            // must treat as an error.
            return ShortWrites ? cb - 1 : cb;
        }

        /// <summary>
        /// The cast works because StreamSeek's values 0, 1 and 2 match SeekOrigin's Begin, Current
        /// and End.
        /// </summary>
        public long Seek(long offset, StreamSeek origin) { return Data.Seek(offset, (SeekOrigin)origin); }
        public void SetSize(long libNewSize) { Data.SetLength(libNewSize); }
        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten) { throw new NotSupportedException(); }
        public void Commit(StgCommit grfCommitFlags) { Commits++; }
        public void Revert() { throw new NotSupportedException(); }
        public void LockRegion(long libOffset, long cb, int dwLockType) { throw new NotSupportedException(); }
        public void UnlockRegion(long libOffset, long cb, int dwLockType) { throw new NotSupportedException(); }
        /// <summary>
        /// Stat gives only the size and mode; the other STATSTG fields stay at their defaults.
        /// </summary>
        public void Stat(out STATSTG pstatstg, StatFlag grfStatFlag) { pstatstg = new STATSTG { cbSize = Data.Length, grfMode = (int)Mode }; }
    }

    public class OLEStreamTests
    {
        [Fact]
        public void WriteSeekAndReadGiveTheBytesBack()
        {
            var host = new HostStream();
            var stream = new OLEStream(host);
            // Writes the three bytes 1, 2, 3 taken from offset 2, so the length is 3 and seeking 2
            // back from the end lands at 1.
            stream.Write(new byte[] { 9, 9, 1, 2, 3 }, 2, 3);
            Assert.Equal(3, stream.Length);
            Assert.Equal(1, stream.Seek(-2, SeekOrigin.End));
            stream.Position = 0;
            var buffer = new byte[4];
            // Reads into the buffer from index 1, so buffer[0] stays 0 and the position ends at 3.
            Assert.Equal(3, stream.Read(buffer, 1, 3));
            Assert.Equal(new byte[] { 0, 1, 2, 3 }, buffer);
            Assert.Equal(3, stream.Position);
            // SetLength(1) must truncate the host's data to its first byte.
            stream.SetLength(1);
            Assert.Equal(new byte[] { 1 }, host.Data.ToArray());
            stream.Detach();
        }

        [Fact]
        public void AccessFollowsTheStreamMode()
        {
            // StgMode.Read is 0, so this mode has no write bit and can only be read. Flush on a
            // stream that cannot be written must not commit.
            var host = new HostStream { Mode = StgMode.Read | StgMode.ShareExclusive };
            var stream = new OLEStream(host);
            Assert.True(stream.CanRead);
            Assert.False(stream.CanWrite);
            stream.Flush();
            Assert.Equal(0, host.Commits);

            // Changing the host's mode changes the answers, so OLEStream is expected to ask Stat
            // each time instead of caching the mode.
            host.Mode = StgMode.Write;
            Assert.False(stream.CanRead);
            Assert.True(stream.CanWrite);
            stream.Detach();
        }

        [Fact]
        public void ArgumentsAreChecked()
        {
            var stream = new OLEStream(new HostStream());
            var buffer = new byte[4];
            Assert.Throws<ArgumentNullException>(() => stream.Read(null, 0, 1));
            // Offset 2 plus count 3 goes past the 4-byte buffer, and this case is expected to
            // throw InvalidOperationException, while negative values throw
            // ArgumentOutOfRangeException.
            Assert.Throws<InvalidOperationException>(() => stream.Write(buffer, 2, 3));
            Assert.Throws<ArgumentOutOfRangeException>(() => stream.Read(buffer, -1, 1));
            Assert.Throws<ArgumentOutOfRangeException>(() => stream.Write(buffer, 1, -1));
            stream.Detach();
        }

        [Fact]
        public void ShortWriteThrows()
        {
            var stream = new OLEStream(new HostStream { ShortWrites = true });
            // The host reports 1 of 2 bytes written, which must raise IOException.
            Assert.Throws<IOException>(() => stream.Write(new byte[] { 1, 2 }, 0, 2));
            stream.Detach();
        }

        [Fact]
        public void DetachCommitsAndLetsGo()
        {
            var host = new HostStream();
            var stream = new OLEStream(host);
            // Detach commits once and marks the stream disposed, so using it afterwards throws. A
            // later Dispose must not commit a second time.
            stream.Detach();
            Assert.True(stream.IsDisposed);
            Assert.Equal(1, host.Commits);
            Assert.Throws<ObjectDisposedException>(() => stream.Position);
            stream.Dispose();
            Assert.Equal(1, host.Commits);
        }
    }
}
