namespace ZALNERO.Common.StandardCommunication {
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;

	/// <summary>
	/// One communication over several: the devices of all of them are listed, and once a device
	/// is connected every call goes to the communication that holds it.
	/// </summary>
	public class MultiCommunication : IStandardCommunication {
		readonly IStandardCommunication[] communications;
		IStandardCommunication connected;

		/// <summary>
		/// Creates a communication over the given ones, asked in that order.
		/// </summary>
		public MultiCommunication (params IStandardCommunication[] communications)
		{
			this.communications = communications;
		}

		IStandardCommunication Connected {
			get {
				if (connected == null)
					throw new DeviceNotFoundException ("No device is connected");
				return connected;
			}
		}

		public IEnumerable<long> FindDevices ()
		{
			return communications.SelectMany (communication => communication.FindDevices ());
		}

		public bool Connect (long serial)
		{
			Disconnect ();
			connected = communications.FirstOrDefault (communication => communication.Connect (serial));
			return connected != null;
		}

		public void Disconnect ()
		{
			if (connected != null)
				connected.Disconnect ();
			connected = null;
		}

		public void SendCommand (ushort command, ref Parameters parameters)
		{
			Connected.SendCommand (command, ref parameters);
		}

		public void SendCommand (ushort command, ref Parameters parameters, Stream data, int dataLength)
		{
			Connected.SendCommand (command, ref parameters, data, dataLength);
		}

		public TimeoutHandlerDelegate TimeoutHandler {
			get { return Connected.TimeoutHandler; }
			set { Connected.TimeoutHandler = value; }
		}

		public int DataOutSize {
			get { return Connected.DataOutSize; }
		}

		public ProductInformation ProductInformation {
			get { return Connected.ProductInformation; }
		}
	}
}
