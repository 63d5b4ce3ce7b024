using System;
using System.Collections.Generic;

/// <summary>
/// Repeating timers on UtilComponent; ids start at 1, so 0 can mean "none scheduled".
/// </summary>
public static class Ticker
{
    private static int _lastID;
    private static readonly HashSet<int> _live = new HashSet<int>();

    public static int Schedule(float interval, Action action)
    {
        var id = ++_lastID;
        _live.Add(id);
        Action tick = null;
        tick = () =>
        {
            if (!_live.Contains(id)) return;
            action();
            UtilComponent.SetTimeout(interval, tick);
        };
        UtilComponent.SetTimeout(interval, tick);
        return id;
    }

    public static void Unschedule(int id)
    {
        _live.Remove(id);
    }
}
