/*
 * Turns System.Version values into display text, reading a Build above 2000 and its Revision as a
 * packed date and time. GetVersion maps null or zero versions to an unknown text, fills the format
 * string through ToString and appends the decoded timestamp; ToRawDate and ToRawTime pack a
 * DateTime the same way.
 */
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Interfaces;
using System;

namespace DRATELIO.easyTymp.Hardware.FirmwareUpdater.Common
{
    public static class VersionFormatter
    {
        internal static int GetDigitCount(Version version)
        {
            // Unset Version components are -1, so the first -1 gives the count of defined ones,
            // e.g. Version(51, 0) gives 2.
            if (version.Major == -1)
                return 0;

            if (version.Minor == -1)
                return 1;

            if (version.Build == -1)
                return 2;

            if (version.Revision == -1)
                return 3;

            return 4;
        }

        /// <summary>
        /// Convert the file firmware version of an upgrade into a formatted string
        /// </summary>
        /// <param name="upgrade"></param>
        /// <returns></returns>
        internal static string GetFileVersionText(IFirmwareUpgrade upgrade)
        {
            if (upgrade == null)
                return "";

            return GetVersion(upgrade.FileFirmwareVersion, upgrade.VersionFormat);
        }

        /// <summary>
        /// Gets a formatted string for the given version
        /// </summary>
        /// <param name="version">Version to format (or show).</param>
        /// <param name="format">Format string (see description in module config).</param>
        /// <returns>Formatted version string or a text indicating an unknown version.</returns>
        public static string GetVersion(Version version, string format)
        {
            // Sample upgrade.FileFirmwareVersion == new Version(51, 0, -1, -1)
            if (version == null)
                return "Version: Unknown";

            // Three checks are needed because equality compares all four components and unset ones
            // are -1, so Version(0, 0) differs from Version(0, 0, 0).
            if (version == new Version(0, 0, 0, 0) || version == new Version(0, 0, 0) || version == new Version(0, 0))
                return "Version: Unknown";

            var versionText = ToString(version, format);
            if (version.Build <= 2000)
                return versionText;

            return $"{versionText}    ({ReadRawDate(version.Build, version.Revision):D} {ReadRawDate(version.Build, version.Revision):T})";
        }

        internal static DateTime ReadDaysFrom2000(int days, int seconds)
        {
            var refDate = new DateTime(2000, 1, 1, 0, 0, 0);
            return refDate.AddDays(days).AddSeconds(seconds);
        }

        internal static DateTime ReadRawDate(int date, int time)
        {
            // Date holds the year offset from 1980 in bits 9-15, the month in 5-8 and the day in
            // 0-4; time holds the hour in 11-15, minutes in 5-10 and halved seconds in 0-4, so
            // time 0x6000 gives 12:00:00.
            int year = (date >> 9) + 1980;
            int month = (date >> 5) & 0x0F;
            int day = date & 0x1F;
            int hour = time >> 11;
            int minute = (time >> 5) & 0x3F;
            int second = (time & 0x1F) * 2;
            try
            {
                // Out-of-range fields such as month 0 make the constructor throw, which falls back
                // to the same reference value ReadDaysFrom2000 uses.
                return new DateTime(year, month, day, hour, minute, second);
            }
            catch (Exception)
            {
                // if no valid date can be read from given information.
                return new DateTime(2000, 1, 1, 0, 0, 0);
            }
        }

        internal static ushort ToRawDate(DateTime dateTime)
        {
            // The ushort cast keeps the round trip with ReadRawDate only for years 1980 to 2107.
            return (ushort)(0
                            + ((dateTime.Year - 1980) << 9)
                            + (dateTime.Month << 5)
                            + (dateTime.Day));
        }

        internal static ushort ToRawTime(DateTime dateTime)
        {
            // Seconds are halved, so an odd second comes back one less.
            return (ushort)(0
                            + (dateTime.Hour << 11)
                            + (dateTime.Minute << 5)
                            + (dateTime.Second / 2));
        }

        internal static string ToString(Version version, string format)
        {
            // Placeholders {0} to {3} receive Major, Minor, Build and Revision, with unset ones as
            // -1.
            return version != null
                       ? string.Format(format, version.Major, version.Minor, version.Build, version.Revision)
                       : "Unknown";
        }
    }
}
