using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ZALNERO.Common.StandardCommunication;
using ZALNERO.Common.StandardCommunication.Tools;
using ZALNERO.Common.UsbCommunication;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Common;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Interfaces;

namespace DRATELIO.easyTymp.Hardware.FirmwareUpdater.Titan
{
	/// <summary>
	/// What you can do with a expotym
	/// </summary>
	public sealed class TitanHardware : IHardware, IFirmwareUpgrade, IHardwareInformation
	{
		internal enum Command : ushort
		{
			SetReset = 0x0400,
			SetPcConnection = 0x0403,
			SetWriteMemoryInit = 0x0405,
			SetWriteMemoryEnd = 0x0406,
			SetVersionDate = 0x0408,
			SetFWUgradeAllowed = 0x0419,
			GetDspFirmwareVersion = 0x07F0,
			CpuFlashEnableDisable = 0x07f1,
			GetMcuFirmwareVersion = 0x0800,
			GetFWUgradeAllowed = 0x0819,
			SendWriteMemory = 0x8000,
		}
		private enum PcConnectionType
		{
			None = 0x00,
			Monitor = 0x01,
			PcControlled = 0x02,
			Synchronize = 0x04,
		}
		[Flags]
		private enum VersionChangeBits : ushort
		{
			HardwareVersion = 0x01, /// HardwareVersion Hi .. Lo
			McuVersionDate = 0x02, /// McuVersionDate Hi .. Lo
			DspVersionDate = 0x04, /// DspVersionDate Hi .. Lo
			CalibrationDates = 0x08 /// OpCode: CalibrationDates
		}

		/// <summary>
		/// One shared connection serves every TitanHardware instance; all of them connect and
		/// disconnect it by serial.
		/// </summary>
		private static readonly IStandardCommunication comm = new MultiCommunication(
			new UsbCommunication(0x100E));

		/// <returns>All detected devices</returns>
		public static IEnumerable<IHardware> FindDevices()
		{
			foreach (long l in comm.FindDevices())
			{
				yield return new TitanHardware(l);
			}
		}

		readonly McuCodeUpgrade mcuUpgrade;
		readonly long serial;
		private HardwareInformation originalHardwareInformation;

		#region FirmwareUpdater Events
		/// <summary>
		/// This event allows a user of this class to know how things are going
		/// </summary>
		public event Action<double> ProgressChanged = delegate { };
		#endregion
		/// <summary>
		/// Construct a new instance
		/// </summary>
		/// <param name="serial"></param>
		public TitanHardware(long serial)
		{
			this.serial = serial;
			mcuUpgrade = new McuCodeUpgrade(comm);
			DspUpgrade = new DspCodeUpgrade[]
				{
                    new DspCodeUpgrade(CodeType.DspCodeImp, comm), 
                    new DspCodeUpgrade(CodeType.DspCodeCalibration, comm), 
                    new DspCodeUpgrade(CodeType.DspCodeOae, comm), 
                    new DspCodeUpgrade(CodeType.DspCodeTeoae, comm), 
                    new DspCodeUpgrade(CodeType.DspCodeAbr, comm),
				};

			Init();
		}

		public override string ToString()
		{
			return string.Format("{0} {1}",
				(originalHardwareInformation == null || originalHardwareInformation.Product == null ? "Titan" : originalHardwareInformation.Product),
				serial);
		}

		/// <summary>
		/// If this device is detected, if its not detected calling send will have no effect.
		/// </summary>
		public bool Detected
		{
			get;
			private set;
		}
		/// <summary>
		/// A mutable version of the original hardware information, you can change it if you want to
		/// if you change it, it will be changed in the persistant fimrwareversion information of the device.
		/// </summary>
		public IHardwareInformation HardwareInformation
		{
			get
			{
				return this;
			}
		}
		/// <summary>
		/// The original hardware information as they came from the manufacturer as read from the 
		/// devices internal memory.
		/// </summary>
		public IHardwareInformation OriginalHardwareInformation
		{
			get
			{
				return originalHardwareInformation;
			}
		}
		/// <summary>
		/// The firmware upgrade of the mcu
		/// Alternative names: mcu, cpu, cpumcu
		/// </summary>
		public IFirmwareUpgrade McuUpgrade
		{
			get
			{
				return mcuUpgrade;
			}
		}
		/// <summary>
		/// The firmware upgrades of all the digital signal processors
		/// </summary>
		public IFirmwareUpgrade[] DspUpgrade
		{
			get; private set;
		}
		/// <summary>
		/// all firmware upgrades, DspUpgrade is just the list of these without the mcu upgrade
		/// </summary>
		public IEnumerable<IFirmwareUpgrade> FirmwareUpgrade
		{
			get
			{
				yield return mcuUpgrade;
				foreach (IFirmwareUpgrade i in DspUpgrade)
				{
					yield return i;
				}
			}
		}

		/// <summary>
		/// usual extention of the upgradefiles
		/// </summary>
		public string FileExtention
		{
			get
			{
				return "upg";
			}
		}

		/// <summary>
		/// Human readable name of this upgrade
		/// </summary>
		public string Name
		{
			get
			{
				return "MCU+DSP";
			}
		}

		/// <summary>
		/// How to display the version is this
		/// </summary>
		public string VersionFormat
		{
			get
			{
				return "{0}.{1:00}.{2:00}";
			}
		}

		/// <summary>
		/// Get the version of the upgradefile
		/// </summary>
		public Version FileFirmwareVersion
		{
			get;
			private set;
		}
		/// <summary>
		/// Get/Set the version of the current firmware in the hardware
		/// </summary>
		public Version HardwareFirmwareVersion
		{
			get;
			private set;
		}

		/// <summary>
		/// Load the specified firmware
		/// </summary>
		/// <param name="data"></param>
		/// <param name="version"></param>
		///
		public void Load(Stream data, Version version)
		{
			FileFirmwareVersion = version;
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Pump in the files to the firmware
		/// </summary>
		public void Send()
		{
			// Without the information that Init reads, the device counts as not detected.
			Detected = null != originalHardwareInformation && comm.Connect(serial);
			if (!Detected)
			{
				return;
			}

			// The whole sequence is repeated up to 10 times; only the last failure is rethrown,
			// except device-not-found, which ends at once.
			for (int retry = 0; retry < 10; retry++)
			{
				Parameters param = new Parameters();
				long changedSize = CalculateChangedSize();
				long sentSize = 0;
				try
				{
					// stop the device, don't engage any watchdogs while we are upgrading
					param.Write((ushort)PcConnectionType.PcControlled);
					comm.SendCommand((ushort)Command.SetPcConnection, ref param);
					param.Clear();
					param.Write<byte>(1);
					comm.SendCommand((ushort)Command.SetFWUgradeAllowed, ref param);

					// wait for power off. Once the other device detects disconnect, power off
					param.Clear();
					// Argument 0 holds the processors while they are written; DummyTimeHandler
					// treats a missing reply as success, since the device may drop off here.
					param.Write<short>(0);
					comm.TimeoutHandler = DummyTimeHandler;
					try
					{
						comm.SendCommand((ushort)Command.CpuFlashEnableDisable, ref param);
					}
					finally
					{
						comm.TimeoutHandler = null;
					}

					// send dspcode
					foreach (IFirmwareUpgrade i in DspUpgrade)
					{
						DspCodeUpgrade upgrade = (DspCodeUpgrade)i;
						upgrade.Send();
						sentSize += upgrade.CalculateChangedSize();
						ReportProgress(sentSize, changedSize);
					}

					// release dsp's from rs
					param.Clear();
					// Argument 1 releases the processors after the DSP code is written.
					param.Write<short>(1);
					comm.TimeoutHandler = DummyTimeHandler;
					try
					{
						comm.SendCommand((ushort)Command.CpuFlashEnableDisable, ref param);
					}
					finally
					{
						comm.TimeoutHandler = null;
					}

					// now that the dspcode is transfered compile the versionchanges
					VersionChangeBits versionChanges = 0;
					byte mcuVersion = 0;
					ushort mcuDate = 0;
					ushort mcuTime = 0;
					// Starting from zero, the newest of the file versions wins; a DspVersionDate
					// bit is set if any DSP file version is above zero.
					if (GetVersionNumber(mcuUpgrade, ref mcuVersion, ref mcuDate, ref mcuTime))
					{
						versionChanges |= VersionChangeBits.McuVersionDate;
					}
					byte dspVersion = 0;
					ushort dspDate = 0;
					ushort dspTime = 0;
					foreach (IFirmwareUpgrade i in DspUpgrade)
					{
						if (GetVersionNumber(i, ref dspVersion, ref dspDate, ref dspTime))
						{
							versionChanges |= VersionChangeBits.DspVersionDate;
						}
					}

					// HardwareVersion is compared by reference with the value read in Init, so any
					// newly assigned Version object counts as a change;
					// originalHardwareInformation must be set, else this throws.
					if (HardwareVersion != originalHardwareInformation.HardwareVersion)
						versionChanges |= VersionChangeBits.HardwareVersion;

					// inform firmware about changed versions (chksum, hwVer, mcuVersion, mcuDate, mcuTime)
					param.Clear();
					// The field order here is the layout the device expects for SetVersionDate.
					param.Write(versionChanges);
					param.Write((byte)HardwareVersion.Major);
					param.Write((byte)HardwareVersion.Minor);
					param.Write(mcuVersion);
					param.Write(dspVersion);
					param.Write(mcuDate);
					param.Write(mcuTime);
					param.Write(dspDate);
					param.Write(dspTime);
					comm.SendCommand((ushort)Command.SetVersionDate, ref param);

					// The MCU code goes last, after the versions are recorded, because the MCU
					// update is the step that restarts the controller.
					mcuUpgrade.Send();
					sentSize += mcuUpgrade.CalculateChangedSize();
					ReportProgress(sentSize, changedSize);
					if (!mcuUpgrade.CodeLoaded)
					{ // If no code is built in, go back into programming mode
						param.Clear();
						param.Write((ushort)PcConnectionType.None);
						comm.SendCommand((ushort)Command.SetPcConnection, ref param);
					}
					break;
				}
				catch (DeviceNotFoundException dnfe)
				{
					comm.Disconnect();
					throw dnfe;
				}
				catch (Exception)
				{
					if (retry == 9)
					{
						comm.Disconnect();
						throw;
					}
				}
			}
			comm.Disconnect();
		}

		/// <summary>
		/// The number of bytes that Send transfers: the sum over all firmware upgrades
		/// </summary>
		public long CalculateChangedSize()
		{
			long size = 0;
			foreach (IFirmwareUpgrade i in FirmwareUpgrade)
			{
				size += i.CalculateChangedSize();
			}
			return size;
		}

		/// <summary>
		/// Raises ProgressChanged with the share of the changed size sent so far
		/// </summary>
		private void ReportProgress(long sentSize, long changedSize)
		{
			ProgressChanged(changedSize == 0 ? 1 : (double)sentSize / changedSize);
		}

		/// <summary>
		/// Gets the version number.
		/// </summary>
		/// <param name="upgrade">The upgrade.</param>
		/// <param name="version">The version.</param>
		/// <param name="date">The date.</param>
		/// <param name="time">The time.</param>
		/// <returns></returns>
		public static bool GetVersionNumber(IFirmwareUpgrade upgrade, ref byte version, ref ushort date, ref ushort time)
		{
			if (null != upgrade.FileFirmwareVersion)
			{
				byte upgradeVersion = (byte)upgrade.FileFirmwareVersion.Minor;
				ushort upgradeDate = (ushort)upgrade.FileFirmwareVersion.Build;
				ushort upgradeTime = (ushort)upgrade.FileFirmwareVersion.Revision;
				// A higher minor or a later date wins, or the same date with a later time, e.g.
				// 1/0x4A21/0x0800 beats 1/0x4A21/0x0700.
				if (upgradeVersion > version || upgradeDate > date)
				{
					version = upgradeVersion;
					date = upgradeDate;
					time = upgradeTime;
					return true;
				}
				else if ((upgradeDate == date) && (upgradeTime > time))
				{
					version = upgradeVersion;
					date = upgradeDate;
					time = upgradeTime;
					return true;
				}
			}
			return false;
		}

		#region IHardwareInformation Members

		/// <summary>
		/// The hardware information that may be changed
		/// </summary>
		public HardwareInformationTypes SupportedChanges
		{
			get
			{
				return HardwareInformationTypes.HardwareVersion;
			}
		}

		/// <summary>
		/// The manufacturer of the device
		/// </summary>
		public string Manufacturer
		{
			get
			{
				return originalHardwareInformation?.Manufacturer;
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		/// <summary>
		/// Get/Set the product name for the device
		/// </summary>
		public string Product
		{
			get
			{
				return originalHardwareInformation?.Product;
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}
		/// <summary>
		/// Get/Set the serialnumber
		/// </summary>
		public long Serial
		{
			get
			{
				return serial;
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}
		/// <summary>
		/// Get/Set the PID of the device
		/// </summary>
		public ushort Pid
		{
			get
			{
				return originalHardwareInformation?.Pid ?? 0;
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}
		/// <summary>
		/// Get/Set the hardware version
		/// </summary>
		public Version HardwareVersion
		{
			get;
			set;
		}
		#endregion

		#region private static functions
		internal static Version ReadVersionFromString(ushort hwv, ushort fwv, string dateString)
		{
			// "yyyy-MM-dd HH:mm:ss"
			int date = 0;
			int time = 0;
			DateTime dateTime;
			if (DateTime.TryParse(dateString, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AssumeLocal, out dateTime))
			{
				date = VersionFormatter.ToRawDate(dateTime);
				time = VersionFormatter.ToRawTime(dateTime);
			}
			return new Version(hwv, fwv, date, time);
		}
		#endregion
		#region DSP Code and version updating
		internal Version FileDspVersion
		{
			get; private set;
		}

		/// <summary>
		/// Needs HardwareFirmwareVersion and the MCU file version to be set, else this throws.
		/// </summary>
		internal void UpdateFileVersionNumbers()
		{
			// MCU version number might have changed and Hardwareversion as well
			int hwVersion = this.HardwareFirmwareVersion.Major;
			int mcuVersion = this.mcuUpgrade.FileFirmwareVersion.Minor;
			byte dspVersion = 0;
			ushort dspDate = 0;
			ushort dspTime = 0;

			foreach (IFirmwareUpgrade fu in DspUpgrade)
			{
				GetVersionNumber(fu, ref dspVersion, ref dspDate, ref dspTime);
			}

			this.FileDspVersion = new Version(hwVersion, dspVersion, dspDate, dspTime);

			this.FileFirmwareVersion = new Version(hwVersion, mcuVersion, dspVersion);
		}
		#endregion

		private bool DummyTimeHandler(System.Threading.WaitHandle waitResponse)
		{
			return true;
		}

		private void Init()
		{
			try
			{
				Detected = comm.Connect(serial);
				if (!Detected)
				{
					return;
				}

				Parameters param = new Parameters();
				param.Write((ushort)PcConnectionType.PcControlled);
				comm.SendCommand((ushort)Command.SetPcConnection, ref param);
				param.Clear();

				// Get MCU version Info
				comm.SendCommand((ushort)Command.GetMcuFirmwareVersion, ref param);
				// The reply starts with the hardware version, major byte first; the firmware
				// versions take that major as their own.
				byte hwMajor = param.Read<byte>();
				byte hwMinor = param.Read<byte>();
				HardwareVersion = new Version(hwMajor, hwMinor);

				byte mcuMinor = param.Read<byte>();
				byte dspMinor = param.Read<byte>();
				ushort mcuDate = param.Read<ushort>();
				ushort mcuTime = param.Read<ushort>();
				ushort dspDate = param.Read<ushort>();
				ushort dspTime = param.Read<ushort>();

				HardwareFirmwareVersion = new Version(hwMajor, mcuMinor, dspMinor);
				mcuUpgrade.HardwareFirmwareVersion = new Version(hwMajor, mcuMinor, mcuDate, mcuTime);
				Version version = new Version(hwMajor, dspMinor, dspDate, dspTime);
				foreach (IFirmwareUpgrade i in DspUpgrade)
				{
					DspCodeUpgrade upgrade = (DspCodeUpgrade)i;
					upgrade.HardwareFirmwareVersion = version;
				}

				param.Clear();
				param.Write((ushort)PcConnectionType.None);
				comm.SendCommand((ushort)Command.SetPcConnection, ref param);
				this.originalHardwareInformation = new HardwareInformation(comm.ProductInformation.Manufacturer,
					comm.ProductInformation.Product, serial, 3, HardwareVersion);
			}
			catch (Exception ex)
			{
				// Failures are shown to the user; the instance then counts as not detected, with
				// originalHardwareInformation left null.
				Detected = false;
				MessageBox.Show("Error: " + ex.Message);
			}
			comm.Disconnect();
		}
	}
}
