/*
 * Packs and unpacks firmware versions as integers: 16-bit values hold major and minor as one byte
 * each, and 32-bit values hold major, minor and a 16-bit build.
 */
using System;

namespace DRATELIO.easyTymp.Hardware.FirmwareUpdater.Common
{
  internal static class HardwareHelper
  {
    internal static Version VersionFromInt16(short version)
    {
      return new Version(version >> 8, version & 0xff);
    }

    internal static Version VersionFromInt32(int version)
    {
      // Example: 0x01020003 gives major 1, minor 2 and build 3.
      return new Version(version >> 24, (version >> 16) & 0xff, version & 0xffff);
    }

    internal static int VersionToInt32(Version version)
    {
      return (version.Major << 24) | (version.Minor << 16) | (version.Build & 0xffff);
    }
  }
}
