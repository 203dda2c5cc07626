/*
 * Wraps another stream and forwards each operation to it while keeping running totals of the bytes
 * that pass through. Synchronous Read and the asynchronous EndRead add the number of bytes
 * actually returned; Write and BeginWrite add the requested count. The totals and the wrapped
 * stream are exposed internally so owners can inspect the traffic afterwards. Disposing disposes
 * the inner stream and drops the reference to it.
 */
using System;
using System.IO;

namespace ZenreNor.PlatformServices.Shared.Connectivity
{
    internal sealed class PassthroughStream : Stream
    {
        /// <summary>
        /// Running totals that are never reset, so they cover the wrapper's whole lifetime.
        /// </summary>
        private long _bytesRead = 0, _bytesWritten = 0;
        private Stream _stream;

        public PassthroughStream(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            _stream = stream;
        }

        internal Stream BaseStream { get { return _stream; } }
        internal long BytesRead { get { return _bytesRead; } }
        internal long BytesWritten { get { return _bytesWritten; } }

        /// <summary>
        /// After Dispose clears _stream, the capability flags report false instead of dereferencing
        /// it.
        /// </summary>
        public override bool CanRead
        {
            get { return _stream == null ? false : _stream.CanRead; }
        }
        public override bool CanWrite
        {
            get { return _stream == null ? false : _stream.CanWrite; }
        }
        public override bool CanSeek
        {
            get { return _stream == null ? false : _stream.CanSeek; }
        }

        public override long Length
        {
            get { return _stream.Length; }
        }
        public override long Position
        {
            get { return _stream.Position; }
            set { _stream.Position = value; }
        }

        public override void Flush()
        {
            _stream.Flush();
        }
        public override long Seek(long offset, SeekOrigin origin)
        {
            return _stream.Seek(offset, origin);
        }
        public override void SetLength(long value)
        {
            _stream.SetLength(value);
        }
        public override int Read(byte[] array, int offset, int count)
        {
            var result = _stream.Read(array, offset, count);
            _bytesRead += result;
            return result;
        }
        /// <summary>
        /// Not counted here; EndRead adds the count once the byte total is known, so each
        /// asynchronous read is counted once.
        /// </summary>
        public override IAsyncResult BeginRead(byte[] array, int offset, int count, AsyncCallback asyncCallback, object asyncState)
        {
            return _stream.BeginRead(array, offset, count, asyncCallback, asyncState);
        }
        public override int EndRead(IAsyncResult asyncResult)
        {
            var result = _stream.EndRead(asyncResult);
            _bytesRead += result;
            return result;
        }

        /// <summary>
        /// Write reports no byte count, so the requested count is added, and only after the inner
        /// write returns without throwing.
        /// </summary>
        public override void Write(byte[] array, int offset, int count)
        {
            _stream.Write(array, offset, count);
            _bytesWritten += count;
        }
        /// <summary>
        /// The finally block clears the reference and runs base disposal even if the inner Dispose
        /// throws; only the disposing path touches the inner stream.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && _stream != null)
                {
                    _stream.Dispose();
                }
            }
            finally
            {
                _stream = null;
                base.Dispose(disposing);
            }
        }
        public override IAsyncResult BeginWrite(byte[] array, int offset, int count,
            AsyncCallback asyncCallback, object asyncState)
        {
            // Counted up front from the requested size; EndWrite adds nothing, so each
            // asynchronous write is counted once.
            _bytesWritten += count;
            return _stream.BeginWrite(array, offset, count, asyncCallback, asyncState);
        }
        public override void EndWrite(IAsyncResult asyncResult)
        {
            _stream.EndWrite(asyncResult);
        }
    }
}
