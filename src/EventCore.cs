using System.Collections.Generic;

/// <summary>
/// Game-wide event bus: handlers are kept per event name and called in the order they were
/// added. A handler may add or remove listeners, or send further events, while it is called.
/// </summary>
public static class EventCore
{
    private static Dictionary<string, List<RMetaEventHandler>> m_dicListeners = new Dictionary<string, List<RMetaEventHandler>>();

    public static void addRMetaEventListener(string type, RMetaEventHandler handler)
    {
        List<RMetaEventHandler> list;
        if (!m_dicListeners.TryGetValue(type, out list))
        {
            list = new List<RMetaEventHandler>();
            m_dicListeners.Add(type, list);
        }
        list.Add(handler);
    }

    public static void removeRMetaEventListener(string type, RMetaEventHandler handler)
    {
        List<RMetaEventHandler> list;
        if (m_dicListeners.TryGetValue(type, out list))
        {
            list.Remove(handler);
        }
    }

    /// <summary>
    /// Calls every handler of the event with a new RMetaEvent. The handlers are taken from a copy
    /// of the list, so one that removes itself or another does not upset the calls in progress.
    /// </summary>
    public static void dispathRMetaEventByParms(string type, object data = null)
    {
        List<RMetaEventHandler> list;
        if (!m_dicListeners.TryGetValue(type, out list) || list.Count == 0)
        {
            return;
        }
        RMetaEvent e = new RMetaEvent(type, data);
        RMetaEventHandler[] handlers = list.ToArray();
        for (int i = 0; i < handlers.Length; i++)
        {
            handlers[i](e);
        }
    }
}
