using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Counts up to a delay in seconds and calls its action once, or every time the delay passes when
/// repeat is set.
/// </summary>
public class Timer
{
    //秒
    float _delay;
    float _elapsedTime;
    bool _end;
    bool _repeat;

    Action _action;

    public Timer(float delay, Action action, bool repeat = false)
    {
        _delay = delay;
        _action = action;
        _repeat = repeat;
    }

    public bool End { get { return _end; } }

    public void Update(float dt)
    {
        _elapsedTime = _elapsedTime + dt;
        if (_elapsedTime >= _delay)
        {
            if (_repeat)
            {
                // The overshoot is carried into the next period; only one call happens per update
                // even if dt spans several delays.
                _elapsedTime = _elapsedTime - _delay;
                _action();
            }
            else
            {
                _action();
                _end = true;
            }
        }
    }
}


/// <summary>
/// Runs every pending timer once per frame.
/// </summary>
public class TimerManager : Singleton<TimerManager>
{
    List<Timer> _timers = new List<Timer>();

    public void Invoke(float delay, Action action, bool repeat = false)
    {
        _timers.Add(new Timer(delay, action, repeat));
    }

    public void Update(float dt)
    {
        for (int i = 0; i < _timers.Count; i++)
        {
            Timer timer = _timers[i];
            if (timer.End)
            {
                // Removing during the loop moves the next timer into slot i, so i steps back to
                // update it this frame; a finished timer is removed one frame after it fires.
                _timers.Remove(timer);
                i--;
            }
            else
            {
                _timers[i].Update(dt);
            }
        }
    }

    public void Clear()
    {
        _timers.Clear();
    }
}
