/*
 * Holds a device's identity fields, all settable through this interface.
 */
using System;

namespace DRATELIO.easyTymp.Hardware.FirmwareUpdater.Interfaces
{
  public interface IHardwareInformation
  {
    Version HardwareVersion { get; set; }
    string Manufacturer { get; set; }
    ushort Pid { get; set; }
    string Product { get; set; }
    long Serial { get; set; }
    /// <summary>
    /// SupportedChanges alone is read-only here.
    /// </summary>
    HardwareInformationTypes SupportedChanges { get; }
  }
}
