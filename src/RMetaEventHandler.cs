/// <summary>
/// Listener of an EventCore event; it receives the event's name and data.
/// </summary>
public delegate void RMetaEventHandler(RMetaEvent e);
