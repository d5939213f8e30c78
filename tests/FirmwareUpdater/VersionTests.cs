/*
 * Covers VersionFormatter and TitanHardware.GetVersionNumber. GetVersion is expected to print
 * Unknown for a null or 0.0.0 version, and plain numbers when build and revision are not a packed
 * date. When they are, it adds the date and time. ToRawDate, ToRawTime and ReadRawDate must
 * round-trip to the second. GetVersionNumber compares a loaded upgrade with the current minor
 * number, date and time, and takes the upgrade's values only when it is newer.
 */
using System;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Common;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Titan;
using Xunit;

namespace Tests.FirmwareUpdater
{
    public class VersionTests
    {
        const string Format = "{0}.{1:00}.{2}.{3}";

        [Fact]
        public void GetVersionShowsUnknownNumbersOrPackedDate()
        {
            Assert.Equal("Version: Unknown", VersionFormatter.GetVersion(null, Format));
            Assert.Equal("Version: Unknown", VersionFormatter.GetVersion(new Version(0, 0, 0), Format));
            // A build of 2000 is shown as a plain number, with no date added.
            Assert.Equal("1.02.2000.4", VersionFormatter.GetVersion(new Version(1, 2, 2000, 4), Format));

            var date = new DateTime(2024, 5, 6, 7, 8, 10);
            var packed = new Version(1, 2, VersionFormatter.ToRawDate(date), VersionFormatter.ToRawTime(date));
            // The packed form is followed by four spaces and the long date and time in brackets.
            Assert.Equal(string.Format(Format, 1, 2, packed.Build, packed.Revision) + $"    ({date:D} {date:T})",
                VersionFormatter.GetVersion(packed, Format));
        }

        [Fact]
        public void RawDateRoundTripsAndFallsBackTo2000()
        {
            var date = new DateTime(2031, 12, 24, 23, 59, 58);
            Assert.Equal(date, VersionFormatter.ReadRawDate(VersionFormatter.ToRawDate(date), VersionFormatter.ToRawTime(date)));
            // An input the test expects to fall back to 1 January 2000.
            Assert.Equal(new DateTime(2000, 1, 1), VersionFormatter.ReadRawDate(0x5000, 0));
        }

        static McuCodeUpgrade Upgrade(Version version)
        {
            // No communication is needed; the test relies on Load taking a version without a
            // stream.
            var upgrade = new McuCodeUpgrade(null);
            upgrade.Load(null, version);
            return upgrade;
        }

        /// <summary>
        /// The current values are minor 1, date 0x4A21 and time 0x0700. A newer minor wins; with
        /// equal minor a later date wins; with equal date a later time wins. An earlier time does
        /// not win, and neither does an older minor, even with a later time.
        /// </summary>
        [Theory]
        [InlineData(2, 0x4A21, 0x0700, true)]
        [InlineData(1, 0x4A22, 0x0000, true)]
        [InlineData(1, 0x4A21, 0x0800, true)]
        [InlineData(1, 0x4A21, 0x0600, false)]
        [InlineData(0, 0x4A20, 0x0900, false)]
        public void GetVersionNumberTakesTheNewer(int minor, int date, int time, bool newer)
        {
            byte version = 1;
            ushort currentDate = 0x4A21;
            ushort currentTime = 0x0700;
            Assert.Equal(newer, TitanHardware.GetVersionNumber(Upgrade(new Version(1, minor, date, time)), ref version, ref currentDate, ref currentTime));
            // When newer, the three refs take the upgrade's minor, date and time; otherwise they
            // keep 1, 0x4A21 and 0x0700. The row (1, 0x4A21, 0x0800), for example, changes only
            // the time, to 0x0800.
            Assert.Equal(newer ? new[] { minor, date, time } : new[] { 1, 0x4A21, 0x0700 }, new[] { version, (int)currentDate, currentTime });
        }
    }
}
