using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the Timers from the engine's frame loop, in scaled game time.
/// </summary>
public static class TimerManager
{
    private static readonly List<Timer> timers = new List<Timer>();

    static TimerManager()
    {
        Engine.FrameUpdate += Update;
    }

    /// <summary>
    /// A running countdown of the given seconds.
    /// </summary>
    public static Timer Get(float seconds)
    {
        Timer timer = new Timer(seconds);
        timers.Add(timer);
        return timer;
    }

    private static void Update()
    {
        foreach (Timer timer in timers.ToArray())
        {
            if (!timer.Tick(Time.deltaTime))
            {
                timers.Remove(timer);
            }
        }
    }
}
