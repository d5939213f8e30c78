/*
 * Holds one data record with its absolute address, the bytes read from the hex stream, and a
 * working copy Data that callers may edit and Revert restores from the kept original. Append
 * writes a length byte, the address as four little-endian bytes, then the data.
 */
using System;
using System.IO;
using System.Linq;

namespace DRATELIO.easyTymp.Hardware.FirmwareUpdater.Common
{
    internal struct HexLine
    {
        #region Private members

        private readonly int size;
        private readonly byte[] originalData;

        #endregion

        #region Constructor

        public HexLine(int size, uint address, Stream srcData)
        {
            // Size = 'data' + 'length' + 'address'
            this.size = size + 1 + sizeof(uint);
            Address = address;
            originalData = new byte[size];
            Data = new byte[size];
            for (int i = 0; i < size; i++)
            {
                // Each data byte consumes two hex characters from the stream.
                originalData[i] = (byte)HexFileReader.HexStrToInt(srcData, 2);
            }
            Revert();
        }

        #endregion

        #region Properties

        public uint Address { get; }

        public byte[] Data { get; }

        #endregion

        #region Public methods

        public void Append(BinaryWriter writer)
        {
            // Removes the 5 bytes for length and address added in the constructor, leaving the
            // data length.
            int size = this.size - 5;
            writer.Write((byte)size);
            writer.Write(Address);
            writer.Write(Data);
        }

        public void Revert()
        {
            Array.Copy(originalData, Data, originalData.Length);
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            return $"{Address.ToString("x8")}: {string.Join("", Data.Select(b => b.ToString("X2")).ToArray())}";
        }

        #endregion
    }
}
