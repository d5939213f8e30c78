/*
 * Tests how DspCodeUpgrade reads a loader image. LoaderImage writes records of a 32-bit address, a
 * 32-bit length, a 16-bit zero and then the data: first a 4-byte code record, then a version block
 * at 0xff800000. Load is expected to take the version numbers, code type and date from that block.
 * It must refuse a block of another code type or one cut short, and after a refusal leave nothing
 * loaded or sent.
 */
using System;
using System.IO;
using System.Text;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Common;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Titan;
using Xunit;

namespace Tests.FirmwareUpdater
{
    public class DspCodeUpgradeTests
    {
        /// <summary>
        /// A loader image: a code record, then the version block at 0xff800000 holding
        /// blockLength of its 48 bytes.
        /// </summary>
        static MemoryStream LoaderImage(DspCodeType codeType, int blockLength = 48)
        {
            var image = new MemoryStream();
            var writer = new BinaryWriter(image);
            writer.Write(0u);
            writer.Write(4u);
            writer.Write((short)0);
            writer.Write(new byte[] { 1, 2, 3, 4 });

            // Offset 0 holds the number the test expects as major and offset 8 the one it expects
            // as minor; offset 16 holds the code type and offset 24 the ASCII date and time.
            var block = new byte[48];
            BitConverter.GetBytes((ushort)1).CopyTo(block, 0);
            BitConverter.GetBytes((ushort)7).CopyTo(block, 8);
            BitConverter.GetBytes((ushort)codeType).CopyTo(block, 16);
            Encoding.ASCII.GetBytes("2024-04-01 12:00:00").CopyTo(block, 24);
            writer.Write(0xff800000u);
            // The header always states 48 bytes, so with a smaller blockLength the record ends
            // before its stated length.
            writer.Write(48u);
            writer.Write((short)0);
            writer.Write(block, 0, blockLength);
            image.Position = 0;
            return image;
        }

        [Fact]
        public void LoadReadsVersionAndCodeType()
        {
            var upgrade = new DspCodeUpgrade(CodeType.DspCodeImp, new RecordingCommunication());
            MemoryStream image = LoaderImage(DspCodeType.Imp);
            upgrade.Load(image, null);

            var date = new DateTime(2024, 4, 1, 12, 0, 0);
            Assert.Equal(new Version(1, 7, VersionFormatter.ToRawDate(date), VersionFormatter.ToRawTime(date)), upgrade.FileFirmwareVersion);
            // The records take 4 + 4 + 2 + 4 = 14 and 4 + 4 + 2 + 48 = 58 bytes, so the image is
            // 72 bytes and 76 is expected.
            Assert.Equal(image.Length + 4, upgrade.CalculateChangedSize());
        }

        [Fact]
        public void ImageOfAnotherCodeTypeOrTruncatedIsRefused()
        {
            var comm = new RecordingCommunication();
            var upgrade = new DspCodeUpgrade(CodeType.DspCodeImp, comm);
            Assert.Throws<FormatException>(() => upgrade.Load(LoaderImage(DspCodeType.Calib), null));
            // Twenty bytes keep the code type at offset 16 but lose the date at offset 24.
            Assert.Throws<FormatException>(() => upgrade.Load(LoaderImage(DspCodeType.Imp, 20), null));

            // Both loads failed, so Send is expected to issue no command and no file version to be
            // known.
            upgrade.Send();
            Assert.Empty(comm.Commands);
            Assert.Null(upgrade.FileFirmwareVersion);
        }
    }
}
