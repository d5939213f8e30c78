/*
 * Describes a detectable device that is itself an upgrade target and also exposes separate MCU and
 * DSP upgrades.
 */
using System;
using System.Collections.Generic;

namespace DRATELIO.easyTymp.Hardware.FirmwareUpdater.Interfaces
{
  public interface IHardware : IFirmwareUpgrade
  {
    /// <summary>
    /// Carries a double with each progress change.
    /// </summary>
    event Action<double> ProgressChanged;
    bool Detected { get; }
    IFirmwareUpgrade[] DspUpgrade { get; }
    IEnumerable<IFirmwareUpgrade> FirmwareUpgrade { get; }
    IHardwareInformation HardwareInformation { get; }
    IFirmwareUpgrade McuUpgrade { get; }
    IHardwareInformation OriginalHardwareInformation { get; }

    void Send();
  }
}
