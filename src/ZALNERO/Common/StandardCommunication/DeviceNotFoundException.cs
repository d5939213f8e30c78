namespace ZALNERO.Common.StandardCommunication {
	using System;

	/// <summary>
	/// Thrown when a command is sent while no device is connected.
	/// </summary>
	public class DeviceNotFoundException : Exception {
		/// <summary>
		/// Creates the exception with its message.
		/// </summary>
		public DeviceNotFoundException (string message)
			: base (message)
		{
		}
	}
}
