using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using ZALNERO.Common.StandardCommunication;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Common;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Interfaces;

namespace DRATELIO.easyTymp.Hardware.FirmwareUpdater.Titan
{
	/// <summary>
	/// Titan MCU firmware upgrade
	/// </summary>
	public class McuCodeUpgrade : IFirmwareUpgrade
	{
		/// <summary>
		/// Construct a new instance
		/// </summary>
		/// <param name="comm"></param>
		public McuCodeUpgrade(IStandardCommunication comm)
		{
			this.comm = comm;
		}

		#region IFirmwareUpgrade Members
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
			set;
		}

		/// <summary>
		/// Usual extention of the upgradefiles
		/// </summary>
		public string FileExtention
		{
			get
			{
				return "hex|bin";
			}
		}
		/// <summary>
		/// Human readable name of this upgrade
		/// </summary>
		public string Name
		{
			get
			{
				return "MCU";
			}
		}
		/// <summary>
		/// How to display the version is this
		/// </summary>
		public string VersionFormat
		{
			get
			{
				return "{0}.{1:00}.{2}.{3}";
			}
		}

		/// <summary>
		/// Load the specified firmware
		/// </summary>
		/// <param name="version"></param>
		/// <param name="data"></param>
		public void Load(Stream data, Version version)
		{
			if (null == data)
			{
				// no data: only take over the given version
				dataMain = null;
				FileFirmwareVersion = version;
				return;
			}
			// The length is taken before the stream is read.
			int dataLength = (int)data.Length;

			// Hex files are split into two images: the main code at address 0 and the UI image at
			// 0x66000000, each limited to a 16 MiB window.
			if (IsHexfile(data))
			{
				dataMain = ReadHexFile(data, 0x00000000);
				data.Position = 0;
				dataUi = ReadHexFile(data, 0x66000000U);
				dataUnicodeFonts = null;
				byte[] buffer = dataUi.GetBuffer();
				// The UI image starts with a date/version text header; when it is unreadable or
				// gives major 0, the caller's version is used instead.
				FileFirmwareVersion = GetVersion(buffer);
				if (FileFirmwareVersion == null || FileFirmwareVersion.Major == 0)
					FileFirmwareVersion = version;
			}
			else
			{ // note: version is wrong, but this does not matter.
				this.dataMain = new MemoryStream(dataLength);
				this.dataUi = null;
				this.dataUnicodeFonts = null;
				StreamTools.Copy(data, this.dataMain);
				this.FileFirmwareVersion = version;
			}

		}

		/// <summary>
		/// Send the code of this upgrade to the hardware
		/// </summary>
		public void Send()
		{
			if (null != dataUnicodeFonts)
			{
				// UI images are sent before the main code, both under the McuCodeUi memory type.
				Send(CodeType.McuCodeUi, dataUnicodeFonts);
			}
			if (null != dataUi)
			{
				Send(CodeType.McuCodeUi, dataUi);
			}
			if (null != dataMain)
			{
				Send(CodeType.McuCode, dataMain);
			}
		}

		/// <summary>
		/// The number of bytes that Send transfers
		/// </summary>
		public long CalculateChangedSize()
		{
			long size = 0;
			foreach (MemoryStream data in new[] { dataUnicodeFonts, dataUi, dataMain })
			{
				if (null != data)
					size += data.Length;
			}
			return size;
		}
		#endregion

		internal bool CodeLoaded
		{
			get { return dataUnicodeFonts != null || dataUi != null || dataMain != null; }
		}

		/// <summary>
		/// Bytes 0..19 hold a date/time, byte 21 the MCU version digit and bytes 23..24 the DSP
		/// version; unparsable digits become 0.
		/// </summary>
		private static Version GetVersion(byte[] buffer)
		{
			DateTime dt;
			if (!DateTime.TryParse(new string(Encoding.ASCII.GetChars(buffer, 0, 20)),
				DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AssumeLocal, out dt))
				return null;

			int mcu;
			int.TryParse(new string(Encoding.ASCII.GetChars(buffer, 21, 1)), out mcu);
			int dsp;
			int.TryParse(new string(Encoding.ASCII.GetChars(buffer, 23, 2)), out dsp);

			int date = VersionFormatter.ToRawDate(dt);
			int time = VersionFormatter.ToRawTime(dt);

			return new Version(mcu, dsp, date, time);
		}

		/// <summary>
		/// The data counts as hex text when none of its first 100 bytes is above 127; an empty
		/// stream therefore counts as hex.
		/// </summary>
		private static bool IsHexfile(Stream data)
		{
			int maxLen = 100;
			if (maxLen > data.Length)
				maxLen = (int)data.Length;
			MemoryStream ms = new MemoryStream(maxLen);
			StreamTools.Copy(data, ms, maxLen);
			data.Position = 0;

			byte[] buffer = ms.GetBuffer();
			for (int i = 0; i < maxLen; i++)
			{
				if (buffer[i] > 127)
					return false;
			}
			return true;

		}

		private MemoryStream ReadHexFile(Stream data, uint offset)
		{
			uint firstAddress;
			uint lastAddress;
			List<HexLine> hexFileData = hexFileReader.ReadHexFile(data, offset, offset + 0x01000000U, out firstAddress, out lastAddress);
			// Image length runs from the window base to the last address, rounded up to an even
			// number, e.g. 0x1001 becomes 0x1002.
			int length = (int)(lastAddress - offset);
			if ((length & 1) != 0)
				length++;
			MemoryStream memoryStream = new MemoryStream(length);
			memoryStream.SetLength(length);
			byte[] buffer = memoryStream.GetBuffer();
			// Gaps between hex records stay 0xFF, the erased-flash value.
			for (int index = 0; index < length; ++index)
				buffer[index] = 0xff;
			foreach (HexLine hexLine in hexFileData)
			{
				int start = (int)(hexLine.Address - offset);
				Array.Copy(hexLine.Data, 0, buffer, start, hexLine.Data.Length);
			}
			memoryStream.Flush();
			return memoryStream;
		}

		private MemoryStream dataMain;
		private MemoryStream dataUi;
		private MemoryStream dataUnicodeFonts;

		private bool TimeoutHandler(System.Threading.WaitHandle waitResponse)
		{
			return waitResponse.WaitOne(extraTime, false);
		}
		private int extraTime;
		private readonly IStandardCommunication comm;
		private readonly HexFileReader hexFileReader = new HexFileReader();

		private void Send(CodeType codeType, Stream data)
		{
			// Set the memory to fill with new data
			Parameters param = new Parameters();
			param.Write(codeType); // memorytype
			param.Write(0); // startaddress
			param.Write((int)data.Length); // byte count
			// e.g. 50,000 bytes give 500 ms of extra wait for the init command while the device
			// erases.
			extraTime = (int)data.Length / 100; // one extra millisecond for every 100 bytes

			// The handler is set only for the memory-init command and cleared at once, even when it
			// fails, so later commands use the default timeout.
			comm.TimeoutHandler = TimeoutHandler;
			try
			{
				comm.SendCommand((ushort)TitanHardware.Command.SetWriteMemoryInit, ref param);
			}
			finally
			{
				comm.TimeoutHandler = null;
			}

			// Find out howlarge the exchange size can be of this hardware
			int dataGramSize = comm.DataOutSize;

			// Pump the code to the prozessor
			data.Position = 0;
			bool lastPart = false;
			while (!lastPart)
			{
				int partSize = (int)(data.Length - data.Position);
				if (partSize > dataGramSize)
				{
					partSize = dataGramSize;
				}
				else
				{
					lastPart = true;
				}

				param.Clear();
				comm.SendCommand((ushort)TitanHardware.Command.SendWriteMemory, ref param, data, partSize);
			}

			// Send end command
			param.Clear();
			comm.SendCommand((ushort)TitanHardware.Command.SetWriteMemoryEnd, ref param);
		}
	}
}
