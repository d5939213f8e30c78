using System;
using System.IO;
using System.Runtime.InteropServices;

namespace ZALNERO.Common.Compress.Ppmd
{
    /// <summary>
    /// Implements a PPMd archiver.
    /// </summary>
    class PpmdCompressor : ICompressor
    {
        /// <summary>
        /// Gets the compression type.
        /// </summary>
        public CompressionMethod CompressionMethod
        {
            get { return CompressionMethod.ppmd; }
        }

        /// <summary>
        /// Compress a file.
        /// </summary>
        /// <param name="input">Stream</param>
        /// <param name="output">Stream</param>
        public void Compress(Stream input, Stream output)
        {
            // When input cannot be read, this returns without touching output and without
            // throwing.
            if (!input.CanRead)
            {
                return;
            }
            // Same rule for output: nothing is read from input if output cannot be written.
            if (!output.CanWrite)
            {
                return;
            }
            // The native call pulls plaintext through the input wrapper's OnGetData and pushes
            // results through the output wrapper's OnSetData.
            StreamWrapper iStream = new StreamWrapper(input);
            StreamWrapper oStream = new StreamWrapper(output);

            // Decompress passes the same order 16 and Restart method. The two calls must stay in
            // step, because the decoder rebuilds the model from these settings.
            EncodeData(iStream.OnGetData, oStream.OnSetData, 16, MrMethod.Restart);
        }

        /// <summary>
        /// Decompress a file.
        /// </summary>
        /// <param name="input">Stream</param>
        /// <param name="output">Stream</param>
        public void Decompress(Stream input, Stream output)
        {
            if (!input.CanRead)
            {
                return;
            }
            if (!output.CanWrite)
            {
                return;
            }
            StreamWrapper iStream = new StreamWrapper(input);
            StreamWrapper oStream = new StreamWrapper(output);

            // Must match the order and method used in Compress.
            DecodeData(iStream.OnGetData, oStream.OnSetData, 16, MrMethod.Restart);
        }

        /// <summary>
        /// Decodes compressed data.
        /// </summary>
        /// <param name="getDataDelegate">GetDataDelegate</param>
        /// <param name="setDataDelegate">SetDataDelegate</param>
        /// <param name="maxOrder">int</param>
        /// <param name="method">MrMethod</param>
        [DllImport("CompressPpmd.dll", EntryPoint = "DecodeData")]
        static extern void DecodeData(GetDataDelegate getDataDelegate, SetDataDelegate setDataDelegate, int maxOrder, MrMethod method);

        /// <summary>
        /// Encodes plaintext.
        /// </summary>
        /// <param name="getDataDelegate">GetDataDelegate</param>
        /// <param name="setDataDelegate">SetDataDelegate</param>
        /// <param name="maxOrder">int</param>
        /// <param name="method">MrMethod</param>
        [DllImport("CompressPpmd.dll", EntryPoint = "EncodeData")]
        static extern void EncodeData(GetDataDelegate getDataDelegate, SetDataDelegate setDataDelegate, int maxOrder, MrMethod method);

        /// <summary>
        /// GetData prototype
        /// </summary>
        /// <param name="data">IntPtr pointer to data buffer</param>
        /// <param name="size">buffer size in bytes</param>
        delegate void GetDataDelegate(IntPtr data, ref int size);

        /// <summary>
        /// SetData prototype
        /// </summary>
        /// <param name="data">IntPtr pointer to data buffer</param>
        /// <param name="size">buffer size in bytes</param>
        delegate void SetDataDelegate(IntPtr data, int size);

        /// <summary>
        /// MrMethod enumerator
        /// </summary>
        enum MrMethod
        {
            /// <summary>
            /// The native library receives these as plain ints, so the values 0, 1 and 2 and their
            /// order must not change.
            /// </summary>
            Restart = 0,
            CutOff = (Restart + 1),
            Freeze = (CutOff + 1)
        }
    }
}
