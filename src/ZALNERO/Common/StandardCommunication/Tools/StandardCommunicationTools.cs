namespace ZALNERO.Common.StandardCommunication.Tools {
	using System;
	using System.IO;
	using ZALNERO.Common.StandardCommunication;

	/// <summary>
	/// Log events
	/// </summary>
	public enum EventType {
		/// <summary>
		/// Not an event
		/// </summary>
		NotEvent,

		/// <summary>
		/// Normal event
		/// </summary>
		NormalEvent,

		/// <summary>
		/// Realtime event
		/// </summary>
		RealtimeEvent
	}

	/// <summary>
	/// Bulk command status
	/// </summary>
	public enum CommandStatus {
		/// <summary>
		/// Command has not bulk
		/// </summary>
		NoBulk,

		/// <summary>
		/// Command with bulk, but not sent
		/// </summary>
		BulkSent,

		/// <summary>
		/// Command with bulk and already received
		/// </summary>
		BulkReceived
	}


	/// <summary>
	/// Delegate that informs that a standard command had to be send
	/// </summary>
	/// <param name="command">
	/// Command number that have been sent
	/// </param>
	/// <param name="parameters">
	/// Parameters of the command
	/// </param>
	/// <param name="data">
	/// Data arriving of the command
	/// </param>
	public delegate void SendCommandDelegate (ushort command, Parameters parameters, Stream data, int dataLength);

	/// <summary>
	/// Delegate for analyze the log.
	/// </summary>
	/// <param name="entry">
	/// Entry.
	/// </param>
	public delegate void LoggerDelegate (LogEntry entry);
}
