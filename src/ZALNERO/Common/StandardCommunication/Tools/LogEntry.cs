namespace ZALNERO.Common.StandardCommunication.Tools {
	/// <summary>
	/// One entry of the communication log, as handed to a <see cref="LoggerDelegate"/>.
	/// </summary>
	public class LogEntry {
	}
}
