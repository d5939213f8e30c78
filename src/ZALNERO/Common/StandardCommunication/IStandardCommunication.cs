namespace ZALNERO.Common.StandardCommunication {
	using System.Collections.Generic;
	using System.IO;
	using System.Threading;

	/// <summary>
	/// Delegate that notifies that a new event has arrived
	/// </summary>
	/// <param name="command">
	/// Event command number
	/// </param>
	/// <param name="parameters">
	/// Parameters of the event
	/// </param>
	/// <param name="data">
	/// Stream with byte contents
	/// </param>
	public delegate void NewEventDelegate (ushort command, Parameters parameters, Stream data, int dataLength);

	/// <summary>
	/// Delegate that notifies that a new realtime event has arrived
	/// </summary>
	/// <param name="command">
	/// Event command number. Not long can be cached, because the event is temporal and transient
	/// </param>
	/// <param name="parameters">
	/// Parameters of the event
	/// </param>
	/// <param name="data">
	/// Stream with byte contents
	/// </param>
	public delegate void NewRealtimeEventDelegate (ushort command,
	                                               ref Parameters parameters,
	                                               Stream data, int dataLength);


	/// <summary>
	/// Unknown event delegate. This provides a mechanism to know the data received
	/// by a non-recognised command. The result is a new data stream with the same contents that
	/// have been received but transformed by the delegate.
	/// </summary>
	/// <param name="command">
	/// Command of the non-recognised command
	/// </param>
	/// <param name="data">
	/// Data to be transformed
	/// </param>
	/// <param name="dataLength">
	/// Data length
	/// </param>
	public delegate bool UnknownEventDelegate (
	    ushort command, ref Parameters parameters, Stream data,
	    int dataLength);

	/// <summary>
	/// delegate to invoke when there is a communication change.
	/// </summary>
	/// <param name="communication">
	/// The new communication instance.
	/// </param>
	public delegate void CommunicationChangedDelegate (IStandardCommunication communication);

	/// <summary>
	/// delegate to invoke when there is a new connection established.
	/// It notifies the <c>IStandardCommunication</c> object
	/// returns.
	/// </summary>
	public delegate void ConnectionEstablishedDelegate ();

	/// <summary>
	/// represents a command with standard reserved meaning.
	/// </summary>
	public enum StandardCommand : ushort {
		/// <summary>
		/// Ping the device to find whether it's ajlive or connection is lost
		/// </summary>
		Ping = 0x00,

		/// <summary>
		/// Get the maximum defined size for buffer type
		/// </summary>
		GetBufferSizeId = 0x1
	}

	/// <summary>
	/// Route ID that represents a serial connection
	/// </summary>
	public enum SerialIds : long {
		/// <summary>
		/// If given in a serial ID, it means 'any hardware'
		/// </summary>
		AnyHardware = 0,

		/// <summary>
		/// If given in a serial ID, it means any hardware but with a wired connection
		/// (for instance, USB or CAN, but not infrared USB)
		/// </summary>
		AnyWiredHardware = -1
	};

	/// <summary>
	/// Delegate that informs that the device has been surprising removed while running
	/// </summary>
	public delegate void SurpriseRemovedDelegate ();

	/// <summary>
	/// A handler for a specific event.
	/// </summary>
	public delegate bool TimeoutHandlerDelegate (WaitHandle waitResponse);

	/// <summary>
	/// A connection to devices that answer commands: each command goes out with its parameters,
	/// and the reply's parameters come back in their place.
	/// </summary>
	public interface IStandardCommunication {
		/// <summary>
		/// The serial numbers of the devices present.
		/// </summary>
		IEnumerable<long> FindDevices ();

		/// <summary>
		/// Connects the device with the given serial number; false when it is not present.
		/// </summary>
		bool Connect (long serial);

		/// <summary>
		/// Ends the connection.
		/// </summary>
		void Disconnect ();

		/// <summary>
		/// Sends a command and puts the reply's parameters in place of the given ones.
		/// </summary>
		void SendCommand (ushort command, ref Parameters parameters);

		/// <summary>
		/// Sends a command with dataLength bytes from data's current position, leaving the stream
		/// after them, and puts the reply's parameters in place of the given ones.
		/// </summary>
		void SendCommand (ushort command, ref Parameters parameters, Stream data, int dataLength);

		/// <summary>
		/// Called when a reply is late; true lets the command go on.
		/// </summary>
		TimeoutHandlerDelegate TimeoutHandler { get; set; }

		/// <summary>
		/// The most data bytes that one command can carry.
		/// </summary>
		int DataOutSize { get; }

		/// <summary>
		/// What the connected device tells of itself.
		/// </summary>
		ProductInformation ProductInformation { get; }
	}

	/// <summary>
	/// Minimum information that a queue must provide to check
	/// the current number of received packet of each event
	/// </summary>
	public interface IQueueInformation {
		/// <summary>
		/// Check wether the queue for this event is not empty
		/// </summary>
		/// <param name="command">
		/// The event command number
		/// </param>
		/// <returns>
		/// true if there are any packet pending to arrive
		/// </returns>
		bool ContainsEventData (ushort command);

		/// <summary>
		/// Get the number of packets received
		/// </summary>
		/// <param name="command">
		/// the event command number
		/// </param>
		/// <returns>
		/// The number of packets received for this event command number
		/// </returns>
		int CountEventData (ushort command);

		/// <summary>
		/// Gets the queue length in bytes.
		/// </summary>
		/// <param name="command">
		/// The command.
		/// </param>
		/// <returns>
		/// The queue length.
		/// </returns>
		int QueueLength (ushort command);
	}

}
