using System.IO;

namespace ZALNERO.Common.Compress
{
    /// <summary>
    /// The compression methods that an <see cref="ICompressor"/> can implement.
    /// </summary>
    public enum CompressionMethod
    {
        /// <summary>
        /// PPMd, variant I.
        /// </summary>
        ppmd
    }

    /// <summary>
    /// Compresses and decompresses streams with one compression method.
    /// </summary>
    public interface ICompressor
    {
        /// <summary>
        /// Gets the compression type.
        /// </summary>
        CompressionMethod CompressionMethod { get; }

        /// <summary>
        /// Compresses input into output.
        /// </summary>
        void Compress(Stream input, Stream output);

        /// <summary>
        /// Decompresses input into output.
        /// </summary>
        void Decompress(Stream input, Stream output);
    }
}
