/*
 * Implements IStandardCommunication in memory for tests. Each SendCommand is appended to Commands
 * with its command, parameter bytes and data, and the caller always gets empty parameters back as
 * the reply. Images rebuilds the memory images from that log. The device list and the connection
 * state come from the serials passed to the constructor.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZALNERO.Common.StandardCommunication;

namespace Tests
{
    /// <summary>
    /// A communication that records each command with its parameters and data, and replies with
    /// empty parameters.
    /// </summary>
    class RecordingCommunication : IStandardCommunication
    {
        /// <summary>
        /// One logged call, with the parameter bytes and the data bytes read for it.
        /// </summary>
        public class Sent
        {
            public ushort Command;
            public byte[] Parameters;
            public byte[] Data;
        }

        readonly long[] serials;
        public readonly List<Sent> Commands = new List<Sent>();
        /// <summary>
        /// Set by Connect and Disconnect; SendCommand does not check it.
        /// </summary>
        public bool IsConnected;

        public RecordingCommunication(params long[] serials)
        {
            this.serials = serials;
        }

        /// <summary>
        /// The memory images sent between SetWriteMemoryInit and SetWriteMemoryEnd, by memory type.
        /// </summary>
        public List<KeyValuePair<ushort, byte[]>> Images()
        {
            var images = new List<KeyValuePair<ushort, byte[]>>();
            var image = new MemoryStream();
            ushort type = 0;
            foreach (Sent sent in Commands)
            {
                // 0x0405 starts a new image whose memory type is the first ushort of its
                // parameters. 0x8000 appends its data to the current image, and 0x0406 closes it
                // under the last type seen. Data sent before any 0x0405 goes into the initial
                // stream under type 0.
                if (sent.Command == 0x0405)
                {
                    type = new Parameters(sent.Parameters).Read<ushort>();
                    image = new MemoryStream();
                }
                else if (sent.Command == 0x8000)
                    image.Write(sent.Data, 0, sent.Data.Length);
                else if (sent.Command == 0x0406)
                    images.Add(new KeyValuePair<ushort, byte[]>(type, image.ToArray()));
            }
            return images;
        }

        public IEnumerable<long> FindDevices() => serials;
        /// <summary>
        /// True only for a serial given to the constructor; the result is also stored in
        /// IsConnected.
        /// </summary>
        public bool Connect(long serial) => IsConnected = serials.Contains(serial);
        public void Disconnect() => IsConnected = false;
        public void SendCommand(ushort command, ref Parameters parameters) => SendCommand(command, ref parameters, null, 0);

        public void SendCommand(ushort command, ref Parameters parameters, Stream data, int dataLength)
        {
            // Without a data stream, Stream.Null gives an empty array. ReadBytes takes at most
            // dataLength bytes and advances the caller's stream. The reader is not disposed, so
            // that stream stays open for the next chunk.
            Commands.Add(new Sent { Command = command, Parameters = parameters.ToArray(), Data = new BinaryReader(data ?? Stream.Null).ReadBytes(dataLength) });
            // The empty reply replaces the caller's parameters, as a device reply would.
            parameters = new Parameters();
        }

        public TimeoutHandlerDelegate TimeoutHandler { get; set; }
        /// <summary>
        /// Callers that honour this size send data in chunks of at most 16 bytes.
        /// </summary>
        public int DataOutSize => 16;
        /// <summary>
        /// No product information is offered.
        /// </summary>
        public ProductInformation ProductInformation => null;
    }
}
