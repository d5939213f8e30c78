/*
 * Checks that PpmdCompressor gives back what it compresses and copes with an input it cannot read.
 * RoundTrip compresses into memory, rewinds, and decompresses with the same instance. One test
 * checks that text and binary data come back byte for byte and that repetitive text shrinks. The
 * other checks that a disposed input produces no output.
 */
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using ZALNERO.Common.Compress.Ppmd;

namespace Tests.Common
{
    public class PpmdCompressorTests
    {
        static byte[] RoundTrip(byte[] input, out long compressedLength)
        {
            var compressor = new PpmdCompressor();
            var compressed = new MemoryStream();
            compressor.Compress(new MemoryStream(input), compressed);
            compressedLength = compressed.Length;
            // Writing left the position at the end of the stream, so without this rewind
            // Decompress would read nothing.
            compressed.Position = 0;
            var output = new MemoryStream();
            compressor.Decompress(compressed, output);
            return output.ToArray();
        }

        [Fact]
        public void RoundTripGivesBackTextAndBinaryAndShrinksRepetitiveInput()
        {
            long compressedLength;
            byte[] text = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("hello, ppmd world ", 500)));
            Assert.Equal(text, RoundTrip(text, out compressedLength));
            // The text is 18 bytes repeated 500 times, 9000 bytes in all, so the compressed form
            // must stay under 900 bytes; its length is the failure message.
            Assert.True(compressedLength < text.Length / 10, compressedLength.ToString());

            // Each byte is (i * 7919) >> 3 cut to 8 bits: i = 1 gives 989 and then 221. Only
            // equality is checked for this data, not size.
            byte[] binary = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7919 >> 3)).ToArray();
            Assert.Equal(binary, RoundTrip(binary, out compressedLength));
        }

        [Fact]
        public void UnreadableInputLeavesOutputUntouched()
        {
            var input = new MemoryStream(new byte[] { 1, 2, 3 });
            // The disposed stream cannot be read; the test expects Compress to return without
            // throwing and to leave the output empty.
            input.Dispose();
            var output = new MemoryStream();
            new PpmdCompressor().Compress(input, output);
            Assert.Equal(0, output.Length);
        }
    }
}
