/*
 * Returns firmware images stored as embedded resources, chosen only by hardware major version.
 * Major version 1 yields two DSP images and one MCU image. Any other major version yields an empty
 * DSP sequence and a null MCU image.
 */
using System.Collections.Generic;
using System.Globalization;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Properties;

namespace DRATELIO.easyTymp.Hardware.FirmwareUpdater
{
	internal static class FirmwareReader
	{
	    /// <summary>
	    /// This is a lazy iterator, so each resource is fetched only when the caller enumerates
	    /// that item.
	    /// </summary>
	    internal static IEnumerable<byte[]> ReadDspFirmwares(int hardwareMajorVersion)
	    {
	        if (hardwareMajorVersion == 1)
	        {
	            yield return (byte[]) Resources.ResourceManager.GetObject("TitanDSP_IMP", CultureInfo.InvariantCulture);
	            yield return (byte[]) Resources.ResourceManager.GetObject("TitanDSP_CALIB", CultureInfo.InvariantCulture);
	        }
	    }

		internal static byte[] ReadMcuFirmware(int hardwareMajorVersion, int mcuVersion)
		{
			if (hardwareMajorVersion == 1)
				return Resources.ResourceManager.GetObject("easyTymp_MCU", CultureInfo.InvariantCulture) as byte[];
			return null;
		}
	}
}
