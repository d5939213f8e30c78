using System;
using System.IO;
namespace ZALNERO.Common.Compress.Ppmd
{
    /// <summary>
    /// Wrapper class that implements getData and setData functions.
    /// </summary>
    class StreamWrapper
    {
        private readonly Stream stream;

        /// <summary>
        /// Creates a new instance of StreamWrapper
        /// </summary>
        /// <param name="stream">Stream</param>
        public StreamWrapper(Stream stream)
        {
            this.stream = stream;
        }

        /// <summary>
        /// GetData implementation
        /// </summary>
        /// <param name="data">start address to write to</param>
        /// <param name="size">buffer size</param>
        public void OnGetData(IntPtr data, ref int size)
        {
            // On entry, size is the capacity the native side offers. On return it holds the number
            // of bytes actually copied.
            byte[] buffer = new byte[size];

            // Read may return fewer bytes than asked for. It returns 0 only at end of stream,
            // which tells the native side input is exhausted.
            size = stream.Read(buffer, 0, size);

            System.Runtime.InteropServices.Marshal.Copy(buffer, 0,
                data, size);
        }

        /// <summary>
        /// SetData implementation
        /// </summary>
        /// <param name="data">start address of input data</param>
        /// <param name="size">buffer size</param>
        public void OnSetData(IntPtr data, int size)
        {
            // The native bytes are copied into a managed array first because Stream.Write only
            // accepts arrays.
            byte[] buffer = new byte[size];

            System.Runtime.InteropServices.Marshal.Copy(data, buffer, 0,
                size);

            stream.Write(buffer, 0, size);
        }
    }
}
