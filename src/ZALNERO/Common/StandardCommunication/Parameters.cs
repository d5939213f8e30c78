namespace ZALNERO.Common.StandardCommunication {
	using System;
	using System.IO;

	/// <summary>
	/// The parameter block of one command: values written one after the other, little-endian,
	/// and read back in the same order.
	/// </summary>
	public class Parameters {
		readonly MemoryStream buffer = new MemoryStream ();
		long readPosition;

		/// <summary>
		/// Creates an empty parameter block.
		/// </summary>
		public Parameters ()
		{
		}

		/// <summary>
		/// Creates a parameter block holding the given bytes, as they came on the wire.
		/// </summary>
		public Parameters (byte[] data)
		{
			buffer.Write (data, 0, data.Length);
		}

		/// <summary>
		/// Appends a byte, short, ushort or int value; an enum goes as its underlying type.
		/// </summary>
		public void Write<T> (T value)
		{
			BinaryWriter writer = new BinaryWriter (buffer);
			switch (Type.GetTypeCode (typeof (T))) {
			case TypeCode.Byte:
				writer.Write (Convert.ToByte (value));
				break;
			case TypeCode.Int16:
				writer.Write (Convert.ToInt16 (value));
				break;
			case TypeCode.UInt16:
				writer.Write (Convert.ToUInt16 (value));
				break;
			case TypeCode.Int32:
				writer.Write (Convert.ToInt32 (value));
				break;
			default:
				throw new NotSupportedException (typeof (T).Name);
			}
		}

		/// <summary>
		/// Reads the next value, of the width that <typeparamref name="T"/> has.
		/// </summary>
		public T Read<T> ()
		{
			buffer.Position = readPosition;
			BinaryReader reader = new BinaryReader (buffer);
			object value;
			switch (Type.GetTypeCode (typeof (T))) {
			case TypeCode.Byte:
				value = reader.ReadByte ();
				break;
			case TypeCode.Int16:
				value = reader.ReadInt16 ();
				break;
			case TypeCode.UInt16:
				value = reader.ReadUInt16 ();
				break;
			case TypeCode.Int32:
				value = reader.ReadInt32 ();
				break;
			default:
				throw new NotSupportedException (typeof (T).Name);
			}
			readPosition = buffer.Position;
			buffer.Position = buffer.Length;
			return typeof (T).IsEnum ? (T)Enum.ToObject (typeof (T), value) : (T)value;
		}

		/// <summary>
		/// Removes every value.
		/// </summary>
		public void Clear ()
		{
			buffer.SetLength (0);
			readPosition = 0;
		}

		/// <summary>
		/// The values as they go on the wire.
		/// </summary>
		public byte[] ToArray ()
		{
			return buffer.ToArray ();
		}
	}
}
