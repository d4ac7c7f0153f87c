using System;

/// <summary>
/// A countdown in game time, run by TimerManager: OnUpdate is called every frame with leftTime
/// going down, OnEnd once when it reaches 0. Kill stops it without OnEnd.
/// </summary>
public class Timer
{
    public float leftTime;
    private Action<Timer> onUpdate;
    private Action<Timer> onEnd;
    private bool over;

    internal Timer(float seconds)
    {
        leftTime = seconds;
    }

    public Timer OnUpdate(Action<Timer> onUpdate)
    {
        this.onUpdate = onUpdate;
        return this;
    }

    public Timer OnEnd(Action<Timer> onEnd)
    {
        this.onEnd = onEnd;
        return this;
    }

    public void Kill()
    {
        over = true;
    }

    /// <summary>
    /// Advances the countdown by deltaTime; false once it is over (ended or killed).
    /// </summary>
    internal bool Tick(float deltaTime)
    {
        if (over)
        {
            return false;
        }
        leftTime = Math.Max(0f, leftTime - deltaTime);
        if (onUpdate != null)
        {
            onUpdate(this);
        }
        if (over)
        {
            return false;
        }
        if (leftTime > 0f)
        {
            return true;
        }
        over = true;
        if (onEnd != null)
        {
            onEnd(this);
        }
        return false;
    }
}
