using System;
using System.IO;
using System.Text;

namespace RubyScripting.NetRubyConsole
{
    /// <summary>
    /// A write-only stream over a TextWriter: the bytes written to it are decoded with the
    /// writer's encoding and written to the writer as text.
    /// </summary>
    public class TextWriterStream : Stream
    {
        private TextWriter writer;
        /// <summary>
        /// Keeps state between calls, so a multi-byte character split across two Write calls is
        /// decoded whole.
        /// </summary>
        private Decoder decoder;

        public TextWriterStream(TextWriter textWriter)
        {
            writer = textWriter;
            decoder = textWriter.Encoding.GetDecoder();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // GetCharCount leaves the decoder state alone, so it must run before GetChars, which
            // consumes the bytes.
            char[] chars = new char[decoder.GetCharCount(buffer, offset, count)];
            // Writes only as many characters as GetChars produced.
            writer.Write(chars, 0, decoder.GetChars(buffer, offset, count, chars, 0));
        }

        public override void Flush()
        {
            writer.Flush();
        }

        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
