/*
 * Keeps a static map from event name to handler list. addEventListener creates a name's list on
 * first use and ignores a handler already in it, and dispatchEvent calls each handler in
 * registration order on the caller's thread; a name with no listeners does nothing.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 事件派发：按事件名同步调用监听者
/// </summary>
public class Dispatcher
{
    private static Dictionary<string, List<Action<object[]>>> listeners = new Dictionary<string, List<Action<object[]>>>();

    public static void addEventListener(string eventName, Action<object[]> handler)
    {
        List<Action<object[]>> list;
        if (!listeners.TryGetValue(eventName, out list))
        {
            list = new List<Action<object[]>>();
            listeners.Add(eventName, list);
        }
        if (!list.Contains(handler))
        {
            list.Add(handler);
        }
    }

    public static void dispatchEvent(string eventName, params object[] args)
    {
        List<Action<object[]>> list;
        if (listeners.TryGetValue(eventName, out list))
        {
            // A copy is iterated, so a handler can add listeners during dispatch without breaking
            // the loop; handlers added that way first run on the next dispatch.
            foreach (Action<object[]> handler in list.ToArray())
            {
                handler(args);
            }
        }
    }
}
