/*
 * Declares add and remove methods for subscribing handlers to Complete and Progress events.
 */
namespace interop.PAracc
{
	internal interface __Raccourci_Event
	{
		void add_Complete(__Raccourci_CompleteEventHandler handler);
		void remove_Complete(__Raccourci_CompleteEventHandler handler);
		void add_Progress(__Raccourci_ProgressEventHandler handler);
		void remove_Progress(__Raccourci_ProgressEventHandler handler);
	}
}
