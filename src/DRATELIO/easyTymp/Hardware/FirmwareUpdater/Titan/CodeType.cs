/*
 * Lists the ushort codes that tag MCU and DSP code images.
 */
namespace DRATELIO.easyTymp.Hardware.FirmwareUpdater.Titan
{
  internal enum CodeType : ushort
  {
    McuCode = 0x02,
    McuCodeUi = 0x0C,

    DspCodeImp = 0x03,
    DspCodeCalibration = 0x05,
    DspCodeOae = 0x06,
    DspCodeAbr = 0x08,
    /// <summary>
    /// It is listed last, but its value 0x07 falls between Oae and Abr.
    /// </summary>
    DspCodeTeoae = 0x07,
  }
}
