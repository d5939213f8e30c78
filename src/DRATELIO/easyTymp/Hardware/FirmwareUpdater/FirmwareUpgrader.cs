/*
 * Loads the embedded firmware images for a hardware version into a TitanHardware's upgrade objects
 * and works out a combined file firmware version. The constructors take the major and MCU minor
 * versions from the hardware version, treating major 0 as 1. ReadCode loads the MCU image and
 * throws FirmwareVersionNotFoundException if none exists. It then scans each DSP image for its
 * version and code type and passes the image to the DSP upgrader of the same type.
 */
using System;
using System.IO;
using System.Linq;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Interfaces;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Titan;

namespace DRATELIO.easyTymp.Hardware.FirmwareUpdater
{
	public class FirmwareVersionNotFoundException : ApplicationException
	{
		public FirmwareVersionNotFoundException(string message)
			: base(message)
		{
		}
	}

	public class FirmwareUpgrader
	{
		private readonly int majorVersion;
		private readonly int mcuMinorVersion;

		public FirmwareUpgrader(Version currentHardwareVersion)
		{
			// With a null version both fields stay 0, so ReadMcuFirmware finds no image and
			// ReadCode throws.
			if (null == currentHardwareVersion)
				return;

			majorVersion = currentHardwareVersion.Major;
			if (majorVersion == 0)
				majorVersion = 1;

			mcuMinorVersion = currentHardwareVersion.Minor;
		}

		public FirmwareUpgrader(TitanHardware currentHardware)
			: this(currentHardware.HardwareFirmwareVersion)
		{
			LoadFirmware(currentHardware);
		}

		public Version FileFirmwareVersion { get; private set; }

		public static bool CheckFirmwareVersion(TitanHardware currentHardware)
		{
			try
			{
				return (null != new FirmwareUpgrader(currentHardware).FileFirmwareVersion);
			}
			catch (FirmwareVersionNotFoundException)
			{
				return false;
			}
		}

		public Version GetFileFirmwareVersion()
		{
			// No DSP upgraders are passed, so DSP images are only scanned for their version. The
			// McuCodeUpgrade exists just to read the MCU file version.
			return ReadCode(new McuCodeUpgrade(null), new IFirmwareUpgrade[0]);
		}

		public void LoadFirmware(TitanHardware currentHardware)
		{
			// For undetected hardware FileFirmwareVersion stays null, which CheckFirmwareVersion
			// reports as false.
			if (!currentHardware.Detected)
				return;

			FileFirmwareVersion = ReadCode(currentHardware);
		}

		private Version ReadCode(TitanHardware currentHardware)
		{
			var version = ReadCode(currentHardware.McuUpgrade, currentHardware.DspUpgrade);
			currentHardware.UpdateFileVersionNumbers();
			return version;
		}

		private Version ReadCode(IFirmwareUpgrade mcuUpgrade, IFirmwareUpgrade[] dspUpgrades)
		{
			var mcuData = FirmwareReader.ReadMcuFirmware(majorVersion, mcuMinorVersion);
			if (null == mcuData)
				throw new FirmwareVersionNotFoundException("Firmware not found for major hardware version: " + majorVersion);

			mcuUpgrade.Load(new MemoryStream(mcuData), null);
			var dspVersion = new Version(majorVersion, 0);
			foreach (var data in FirmwareReader.ReadDspFirmwares(majorVersion))
			{
				Stream dspStream = new MemoryStream(data);
				DspCodeType codeType;

				var newDspVersion = DspCodeUpgrade.FindDspVersion(dspStream, out codeType);
				if (newDspVersion > dspVersion)
					dspVersion = newDspVersion;

				var codeUpgrader = dspUpgrades.OfType<DspCodeUpgrade>().FirstOrDefault(upgrader => upgrader.DspCodeType == codeType);
				if (null != codeUpgrader)
					codeUpgrader.Load(dspStream, null);
			}
			var mcuVersion = mcuUpgrade.FileFirmwareVersion;
			return new Version(majorVersion, mcuVersion.Minor, dspVersion.Minor, Math.Max(dspVersion.Build, mcuVersion.Build));
		}
	}
}
