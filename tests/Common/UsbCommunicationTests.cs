/*
 * Exercises UsbCommunication against a connected device: which serials each product id finds,
 * connecting by serial, the product strings, a command reply, and the exception after
 * disconnecting. The second test streams data longer than one transfer with command 0x8000 between
 * 0x0405 and 0x0406. It then checks that the reply to 0x0406 counts and sums what arrived.
 */
using System.IO;
using System.Linq;
using Xunit;
using ZALNERO.Common.StandardCommunication;
using ZALNERO.Common.UsbCommunication;

namespace Tests.Common
{
    /// <summary>
    /// Runs on the stand-in device of stubs/TitanDevice.c, with its plain settings.
    /// </summary>
    public class UsbCommunicationTests
    {
        /// <summary>
        /// The only serial found under product id 0x100E.
        /// </summary>
        const long Serial = 1001;

        [Fact]
        public void FindsAndConnectsTheDeviceOfItsProductId()
        {
            Assert.Equal(new long[] { Serial }, new UsbCommunication(0x100E).FindDevices());
            Assert.Empty(new UsbCommunication(0x100F).FindDevices());

            var usb = new UsbCommunication(0x100E);
            // A serial that is not present must be refused with false rather than an exception.
            Assert.False(usb.Connect(Serial + 1));
            Assert.True(usb.Connect(Serial));
            Assert.Equal("Manufacturer", usb.ProductInformation.Manufacturer);
            Assert.Equal("Titan", usb.ProductInformation.Product);

            var parameters = new Parameters();
            usb.SendCommand(0x0800, ref parameters);
            // The reply to 0x0800 replaces the empty parameters and is expected to hold 12 bytes,
            // starting with the byte 1.
            Assert.Equal(12, parameters.ToArray().Length);
            Assert.Equal(1, parameters.Read<byte>());
            usb.Disconnect();

            // Once disconnected, sending is expected to throw DeviceNotFoundException rather than
            // fail quietly.
            Assert.Throws<DeviceNotFoundException>(() => usb.SendCommand(0x0800, ref parameters));
        }

        [Fact]
        public void DataLongerThanOneCommandArrivesWhole()
        {
            var usb = new UsbCommunication(0x100E);
            Assert.True(usb.Connect(Serial));
            // Two full transfers plus 10 bytes: with a DataOutSize of 64 the image is 138 bytes
            // and goes out as 64, 64 and 10.
            byte[] image = Enumerable.Range(0, usb.DataOutSize * 2 + 10).Select(i => (byte)i).ToArray();
            var data = new MemoryStream(image);

            var parameters = new Parameters();
            // Parameters of 0x0405: the ushort 2, then 0 and the image length as ints.
            parameters.Write<ushort>(0x02);
            parameters.Write(0);
            parameters.Write(image.Length);
            usb.SendCommand(0x0405, ref parameters);
            while (data.Position < data.Length)
            {
                long before = data.Position;
                // The previous call replaced the parameters with its reply, so they are cleared
                // before each new command.
                parameters.Clear();
                usb.SendCommand(0x8000, ref parameters, data, (int)System.Math.Min(usb.DataOutSize, data.Length - data.Position));
                Assert.True(data.Position - before <= usb.DataOutSize);
            }
            parameters.Clear();
            usb.SendCommand(0x0406, ref parameters);
            usb.Disconnect();

            // The reply to 0x0406 is already held in parameters, so it can be read after
            // Disconnect; it carries the byte count and then the sum of all bytes.
            Assert.Equal(image.Length, parameters.Read<int>());
            Assert.Equal(image.Sum(b => b), parameters.Read<int>());
        }
    }
}
