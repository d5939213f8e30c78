using System;
using System.IO;
using System.Text;
using ZALNERO.Common.StandardCommunication;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Common;
using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Interfaces;

namespace DRATELIO.easyTymp.Hardware.FirmwareUpdater.Titan
{
	/// <summary>
	/// Titandsp code upgrade
	/// </summary>
	internal sealed class DspCodeUpgrade : IFirmwareUpgrade
	{
		/// <summary>
		/// Construct a new instance
		/// </summary>
		/// <param name="codeType"></param>
		/// <param name="comm"></param>
		public DspCodeUpgrade(CodeType codeType, IStandardCommunication comm)
		{
			m_codeType = codeType;
			m_comm = comm;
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
				return "ldr";
			}
		}

		/// <summary>
		/// Human readable name of this upgrade
		/// </summary>
		public string Name
		{
			get
			{
				switch (m_codeType)
				{
					case CodeType.DspCodeImp:
						return "IMP";
					case CodeType.DspCodeCalibration:
						return "CALIB";
					case CodeType.DspCodeOae:
						return "DPOAE";
					case CodeType.DspCodeTeoae:
						return "TEOAE";
					case CodeType.DspCodeAbr:
						return "ABR";
					default:
						return "";
				}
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
		/// loas this upgrade from the given stream
		/// </summary>
		/// <param name="version"></param>
		/// <param name="data"></param>
		public void Load(Stream data, Version version)
		{
			if (null == data)
			{
				// no data: only take over the given version
				m_data = null;
				FileFirmwareVersion = version;
				return;
			}

			// Written as a 4-byte length prefix ahead of the raw file, so the buffer is the file
			// length plus 4 bytes; the length field itself is written by BitConverter in machine
			// byte order.
			int dataLength = (int)data.Length;
			MemoryStream loaded = new MemoryStream(dataLength + 4);
			loaded.Write(BitConverter.GetBytes(dataLength), 0, 4);

			StreamTools.Copy(data, loaded);

			DspCodeType codeType;
			// The file stream is re-read here from position 0 after the copy, and
			// ReadPartialMemoryBlock leaves it at 0 again.
			Version fileVersion = FindDspVersion(data, out codeType);
			// A file for a different processor type, or a truncated one, is rejected before its
			// data and version are taken over.
			if (DspCodeType != codeType)
			{
				throw new FormatException("Firmware file is not of type: " + DspCodeType);
			}
			FileFirmwareVersion = fileVersion;
			m_data = loaded;
		}
		/// <summary>
		/// Send the data to the hardware
		/// </summary>
		public void Send()
		{
			if (null == m_data)
			{
				// no code data, nothing to do
				return;
			}

			// Set the memory to fill with new data
			Parameters param = new Parameters();
			param.Write((ushort)m_codeType); // memorytype
			param.Write(0); // startaddress
			// The byte count excludes the 4-byte length prefix, yet the whole buffer including the
			// prefix is pumped below.
			param.Write((int)m_data.Length - 4); //nr of bytes
			m_comm.SendCommand((ushort)TitanHardware.Command.SetWriteMemoryInit, ref param);

			// Find out howlarge the exchange size can be of this hardware
			int dataGramSize = m_comm.DataOutSize;

			// Pump the code to the prozessor
			m_data.Position = 0;
			bool lastPart = false;
			// Chunks are at most DataOutSize bytes; a remainder that is exactly zero still sends
			// one empty final chunk, so the loop always sends at least once.
			while (!lastPart)
			{
				int partSize = (int)(m_data.Length - m_data.Position);
				if (partSize > dataGramSize)
				{
					partSize = dataGramSize;
				}
				else
				{
					lastPart = true;
				}

				param.Clear();
				m_comm.SendCommand((ushort)TitanHardware.Command.SendWriteMemory, ref param, m_data, partSize);
			}

			// Send FirmwareUpdaterHardwareCommunication.EP_SET_WRITE_MEMORY_END
			param.Clear();
			m_comm.SendCommand((ushort)TitanHardware.Command.SetWriteMemoryEnd, ref param);
		}

		/// <summary>
		/// The number of bytes that Send transfers, the length prefix included
		/// </summary>
		public long CalculateChangedSize()
		{
			return null == m_data ? 0 : m_data.Length;
		}
		#endregion

		/// <summary>
		/// Gets the DSP code type.
		/// </summary>
		/// <value>The DSP code type.</value>
		internal DspCodeType DspCodeType
		{
			get
			{
				switch (m_codeType)
				{
					case CodeType.DspCodeImp:
						return DspCodeType.Imp;
					case CodeType.DspCodeCalibration:
						return DspCodeType.Calib;
					case CodeType.DspCodeOae:
						return DspCodeType.Dpoae;
					case CodeType.DspCodeAbr:
						return DspCodeType.Abr;
					case CodeType.DspCodeTeoae:
						return DspCodeType.Teoae;
					default:
						return DspCodeType.Unknown;
				}
			}
		}


		/// <summary>
		/// The version header is read from the memory block at 0xff800000 in the loader image:
		/// hardware version at offset 0, firmware version at offset 8, code type at offset 16, and
		/// a 24-character ASCII date at offset 24.
		/// </summary>
		internal static Version FindDspVersion(Stream data, out DspCodeType codeType)
		{
			data.Position = 0;
			byte[] rawData = ReadPartialMemoryBlock(data, 0xff800000, 48);
			ushort hwVersion = BitConverter.ToUInt16(rawData, 0);
			ushort fwVersion = BitConverter.ToUInt16(rawData, 8);
			ushort ct = BitConverter.ToUInt16(rawData, 16);
			// Any code type value that the enum does not define maps to Unknown, so the comparison
			// in Load fails for it.
			codeType = (DspCodeType)ct;
			if (!Enum.IsDefined(typeof(DspCodeType), codeType))
				codeType = DspCodeType.Unknown;
			string dateString = Encoding.ASCII.GetString(rawData, 24, 24).Replace('\0', ' ');
			// The hardware version is passed as the first argument, which ReadVersionFromString
			// names hwv, so it becomes the version's Major.
			return TitanHardware.ReadVersionFromString(hwVersion, fwVersion, dateString);
		}

		/// <summary>
		/// Walks the loader records (address, length, 16-bit flags, then data unless flag bit 0 is
		/// set) and copies only the part that starts inside the requested window.
		/// </summary>
		private static byte[] ReadPartialMemoryBlock(Stream ldrData, uint startAddress, uint blockLength)
		{
			BinaryReader rd = new BinaryReader(ldrData);
			byte[] rawdata = new byte[blockLength];
			uint missingBytes = blockLength;
			while (missingBytes > 0)
			{
				// End of stream stops the search, leaving any unfilled bytes as zero.
				if (ldrData.Position == ldrData.Length)
					break;

				uint address = rd.ReadUInt32();
				uint length = rd.ReadUInt32();
				bool skipData = ((rd.ReadInt16() & 1) != 0);
				byte[] data = skipData ? null : rd.ReadBytes((int)length);

				// Only records whose start address lies inside the window count; a record
				// beginning before startAddress is skipped even if it overlaps the window.
				if (address >= startAddress && address < startAddress + blockLength)
				{
					uint destIndex = address - startAddress;
					// Clamped to the window end, e.g. a 100-byte record at offset 40 of a 48-byte
					// window copies 8 bytes.
					uint copyLen = Math.Min(length, blockLength - destIndex);
					if (null == data)
					{
						Array.Clear(rawdata, (int)destIndex, (int)copyLen);
					}
					else
					{
						if (data.Length < copyLen)
						{
							throw new FormatException("Firmware file is truncated");
						}
						Array.Copy(data, 0, rawdata, destIndex, copyLen);
					}
					// If two records cover the same bytes, both are subtracted, so the loop can
					// end before every byte is filled.
					missingBytes -= copyLen;
				}
			}
			ldrData.Position = 0;
			return rawdata;
		}
		readonly CodeType m_codeType;
		readonly IStandardCommunication m_comm;
		MemoryStream m_data;
	}
}
