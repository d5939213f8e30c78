/*
 * Lists the connected Titan devices and, for each one, prints its details, whether the bundled
 * firmware fits, and the firmware file's version. It then starts the update with progress printed
 * and prints the details again. With no device it prints one line and ends.
 */
using System;
using System.Linq;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Common;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Interfaces;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Titan;

namespace FirmwareUpdate
{
    /// <summary>
    /// Updates every Titan device found with the bundled firmware, printing what it does.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            // Cast throws InvalidCastException if FindDevices yields anything that is not a
            // TitanHardware; ToList lets the count be checked before the loop.
            var devices = TitanHardware.FindDevices().Cast<TitanHardware>().ToList();
            if (devices.Count == 0)
            {
                Console.WriteLine("No Titan device is present.");
                return;
            }
            foreach (TitanHardware device in devices)
            {
                Print(device);
                Console.WriteLine("Bundled firmware fits: {0}", FirmwareUpgrader.CheckFirmwareVersion(device));

                var upgrader = new FirmwareUpgrader(device);
                Console.WriteLine("File version: {0}", upgrader.FileFirmwareVersion);

                // The handler is attached before Send so that progress raised during it is
                // printed, as a whole percentage: 0.5 prints as 50 percent.
                device.ProgressChanged += progress => Console.WriteLine("Progress: {0:P0}", progress);
                device.Send();

                Console.WriteLine("After the update:");
                // A new TitanHardware built from the same serial is printed, not the object the
                // update went through.
                Print(new TitanHardware(device.Serial));
            }
        }

        static void Print(TitanHardware device)
        {
            Console.WriteLine("Device: {0}", device);
            Console.WriteLine("  Manufacturer: {0}", device.Manufacturer);
            Console.WriteLine("  Product: {0}", device.Product);
            Console.WriteLine("  Serial: {0}", device.Serial);
            Console.WriteLine("  Hardware version: {0}", device.HardwareVersion);
            Console.WriteLine("  Firmware: {0}", VersionFormatter.GetVersion(device.HardwareFirmwareVersion, device.VersionFormat));
            // Each upgrade entry is formatted with its own VersionFormat, as the device line above
            // uses the device's.
            foreach (IFirmwareUpgrade upgrade in device.FirmwareUpgrade)
            {
                Console.WriteLine("  {0}: {1}", upgrade.Name, VersionFormatter.GetVersion(upgrade.HardwareFirmwareVersion, upgrade.VersionFormat));
            }
        }
    }
}
