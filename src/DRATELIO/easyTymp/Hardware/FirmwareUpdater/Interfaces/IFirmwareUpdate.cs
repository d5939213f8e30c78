/*
 * Declares a bit-flag enum of hardware information kinds and an interface through which a firmware
 * upgrade is loaded from a stream with a version, then reports its name, file extension, version
 * format, both versions and a size.
 */
using System;
using System.IO;

namespace DRATELIO.easyTymp.Hardware.FirmwareUpdater.Interfaces
{
    [Flags]
    public enum HardwareInformationTypes
    {
        None = 0,
        /// <summary>
        /// Each member is a distinct power of two (1, 2, 4, 8, 16), so kinds combine with bitwise
        /// OR; for example Manufacturer | Serial is 5, and None (0) means no kind is set.
        /// </summary>
        Manufacturer = 1 << 0,
        Product = 1 << 1,
        Serial = 1 << 2,
        PID = 1 << 3,
        HardwareVersion = 1 << 4
    }

    public interface IFirmwareUpgrade
    {
        string Name { get; }
        string FileExtention { get; }
        string VersionFormat { get; }

        Version FileFirmwareVersion { get; }
        Version HardwareFirmwareVersion { get; }

        void Load(Stream rawData, Version version);
        long CalculateChangedSize();
    }
}
