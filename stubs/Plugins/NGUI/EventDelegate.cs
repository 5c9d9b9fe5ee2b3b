// Stand-in for NGUI's EventDelegate: a list entry holding a callback.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback callback;

    public EventDelegate(Callback call) { callback = call; }

    /// <summary>Adds the callback to the list unless it is there already; returns its entry.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null || callback == null) return null;
        foreach (EventDelegate d in list) if (d.callback == callback) return d;
        var e = new EventDelegate(callback);
        list.Add(e);
        return e;
    }

    /// <summary>Runs each entry's callback, skipping those whose behaviour is destroyed.</summary>
    internal static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray())
            if (!(d.callback.Target is UnityEngine.Object o) || o) d.callback();
    }
}
