/*
 * Names DSP code variants, with Unknown as zero.
 */
namespace DRATELIO.easyTymp.Hardware.FirmwareUpdater.Titan
{
  internal enum DspCodeType
  {
    Unknown = 0,
    Calib = 770,
    /// <summary>
    /// Imp has the lowest nonzero value, 769.
    /// </summary>
    Imp = 769,
    Dpoae = 771,
    Abr = 772,
    Teoae = 773,
  }
}
