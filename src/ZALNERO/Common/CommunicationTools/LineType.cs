/*
 * Internal enumeration of four kinds: a command and three sorts of event.
 */
namespace ZALNERO.Common.CommunicationTools {
	enum LineType {
		Command,
		Event,
		RealtimeEvent,
		UnknownEvent
	}
}
