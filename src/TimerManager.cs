using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the Timers from its Update, in scaled game time; the one instance is kept across scene loads.
/// </summary>
public class TimerManager : MonoSingleton<TimerManager>
{
    private readonly List<Timer> timers = new List<Timer>();

    /// <summary>
    /// A running countdown of the given seconds.
    /// </summary>
    public static Timer Get(float seconds)
    {
        Timer timer = new Timer(seconds);
        Instance.timers.Add(timer);
        return timer;
    }

    private void Update()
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
