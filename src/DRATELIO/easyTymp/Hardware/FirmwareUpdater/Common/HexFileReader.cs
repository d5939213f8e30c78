/*
 * Parses Intel-HEX-style text records from a stream into HexLine objects, keeping only data
 * records that lie inside a caller-given address window. The reader and the HexLine constructor
 * consume the same stream in turn, so the order of reads matters, and checksums and line endings
 * are skipped by the next ':' search.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DRATELIO.easyTymp.Hardware.FirmwareUpdater.Common
{
    internal class HexFileReader
    {
        #region Internal methods

        /// <summary>
        /// Reads exactly the given number of ASCII characters and parses them as hexadecimal, e.g.
        /// "1F" gives 31; non-hex characters make Convert throw FormatException.
        /// </summary>
        internal static uint HexStrToInt(Stream data, int length)
        {
            var bytes = new byte[length];
            data.Read(bytes, 0, length);
            return Convert.ToUInt32(Encoding.ASCII.GetString(bytes), 16);
        }

        #endregion

        #region Public methods

        internal List<HexLine> ReadHexFile(Stream data, uint lowerAddressLimit, uint higherAddressLimit,
                                           out uint lowestAddress, out uint highestAddress)
        {
            var result = new List<HexLine>();

            // Starting at the extremes lets the first accepted record set both; if nothing is
            // accepted they return as uint.MaxValue and 0.
            lowestAddress = uint.MaxValue;
            highestAddress = 0;
            uint shiftAddress = 0;
            bool readingData = false;
            while (readingData == false)
            {
                // Look for ':', not considering other characters.
                int lastByte = 0;
                while (lastByte != 0x3a && lastByte != -1)
                {
                    lastByte = data.ReadByte();
                }

                // A stream that ends without a type 1 record still returns the records read so
                // far.
                if (lastByte == -1)
                {
                    // End of Stream
                    break;
                }

                // Read length of record.
                uint size = HexStrToInt(data, 2);
                if (size == uint.MaxValue)
                {
                    throw new FormatException("Invalid format of CPU HEX file.");
                }

                uint address = HexStrToInt(data, 4);
                // Types other than 0, 1 and 4 are ignored, and their remaining characters are
                // skipped by the next ':' search, as are the bytes of rejected data records.
                switch (HexStrToInt(data, 2))
                {
                    case 0: // Data
                        // After a type 4 record carrying 0x0800, a data record at 0x1234 lands at
                        // 0x08001234.
                        address |= (shiftAddress << 16);

                        // look for addresses that are valid addresses of the configured target CPU
                        if (address >= lowerAddressLimit && address + size <= higherAddressLimit)
                        {
                            // highestAddress is an exclusive end: one past the last byte of the
                            // highest record.
                            if (highestAddress < address + size)
                            {
                                highestAddress = address + size;
                            }
                            if (lowestAddress > address)
                            {
                                lowestAddress = address;
                            }
                            var hexLine = new HexLine((int)size, address, data);
                            result.Add(hexLine);
                        }
                        break;
                    case 1: // EOF - normal end of file.
                        // This should be the last line, we can quit the while loop!
                        readingData = true;
                        break;
                    case 4: // high address
                        shiftAddress = HexStrToInt(data, 4);
                        break;
                }
            }

            return result;
        }
        #endregion
    }
}
