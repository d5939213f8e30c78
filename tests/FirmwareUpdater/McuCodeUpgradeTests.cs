/*
 * Tests McuCodeUpgrade with an Intel HEX image and with a raw binary image, using
 * RecordingCommunication to capture what Send transmits. The hex image holds two data records for
 * the main code, an extended linear address record, and a record carrying UiHeader as text. Load
 * is expected to split these into a UI image, which supplies the version, and a main image. Send
 * must send the UI image first. A later binary load replaces the earlier image and takes the
 * version passed in.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Common;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Titan;
using Xunit;

namespace Tests.FirmwareUpdater
{
    public class McuCodeUpgradeTests
    {
        /// <summary>
        /// Twenty-six characters, which is the 0x1A byte count of the fourth record.
        /// </summary>
        const string UiHeader = "2024-05-06 07:08:10 v3.04 ";

        /// <summary>
        /// Builds a record from the byte count, address and type, then the data, with 00 in the
        /// checksum place.
        /// </summary>
        static string Record(string countAddressType, string data) => ":" + countAddressType + data + "00\r\n";

        static MemoryStream HexImage()
        {
            string header = string.Concat(Encoding.ASCII.GetBytes(UiHeader).Select(b => b.ToString("X2")));
            // The second record starts at address 8, leaving a gap at bytes 4 to 7. The type 04
            // record sets the upper 16 address bits to 0x6600 for the header record that follows.
            string hex = Record("04000000", "01020304") + Record("02000800", "AABB")
                + Record("02000004", "6600") + Record("1A000000", header) + ":00000001FF\r\n";
            return new MemoryStream(Encoding.ASCII.GetBytes(hex));
        }

        [Fact]
        public void HexImageIsSplitIntoMainAndUiImages()
        {
            var comm = new RecordingCommunication();
            var upgrade = new McuCodeUpgrade(comm);

            // The version 9.9 passed in is expected to give way to v3.04 and the date in the
            // header.
            upgrade.Load(HexImage(), new Version(9, 9));
            var date = new DateTime(2024, 5, 6, 7, 8, 10);
            Assert.Equal(new Version(3, 4, VersionFormatter.ToRawDate(date), VersionFormatter.ToRawTime(date)), upgrade.FileFirmwareVersion);
            // The main image spans addresses 0 to 9, which is 10 bytes, and the UI image holds the
            // 26 header bytes, 36 bytes in all.
            Assert.Equal(10 + UiHeader.Length, upgrade.CalculateChangedSize());

            upgrade.Send();
            var images = comm.Images();
            Assert.Equal((ushort)CodeType.McuCodeUi, images[0].Key);
            Assert.Equal(UiHeader, Encoding.ASCII.GetString(images[0].Value));
            Assert.Equal((ushort)CodeType.McuCode, images[1].Key);
            // The gap between the two data records is expected to be filled with 0xFF.
            Assert.Equal(new byte[] { 1, 2, 3, 4, 0xFF, 0xFF, 0xFF, 0xFF, 0xAA, 0xBB }, images[1].Value);
        }

        [Fact]
        public void BinaryImageIsTakenAsIs()
        {
            byte[] binary = Enumerable.Range(0, 40).Select(i => (byte)(200 + i)).ToArray();
            var comm = new RecordingCommunication();
            var upgrade = new McuCodeUpgrade(comm);

            upgrade.Load(HexImage(), null);
            // Loading again is expected to drop the hex image loaded before, so Send sends only
            // one image.
            upgrade.Load(new MemoryStream(binary), new Version(1, 5));
            Assert.Equal(new Version(1, 5), upgrade.FileFirmwareVersion);

            upgrade.Send();
            var image = Assert.Single(comm.Images());
            Assert.Equal((ushort)CodeType.McuCode, image.Key);
            Assert.Equal(binary, image.Value);
        }
    }
}
