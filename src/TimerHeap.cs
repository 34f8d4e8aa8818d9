/*
 * Runs millisecond timers kept in a static list and measured by one Stopwatch that starts with the
 * class. AddTimer sets the first due time start ms from now and returns an id counting up from 1,
 * which DelTimer removes by. Tick is called each frame and runs each due handler, rescheduling
 * timers with interval > 0 and removing the rest before their handler runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

/// <summary>
/// 定时器：时间单位毫秒，间隔为0只执行一次，由GameMain每帧驱动
/// </summary>
public class TimerHeap
{
    private class Timer
    {
        public uint id;
        public long due;
        public int interval;
        public Action handler;
    }

    private static readonly Stopwatch clock = Stopwatch.StartNew();
    private static readonly List<Timer> timers = new List<Timer>();
    private static uint nextId = 1;

    public static uint AddTimer(uint start, int interval, Action handler)
    {
        Timer timer = new Timer();
        timer.id = nextId++;
        timer.due = clock.ElapsedMilliseconds + start;
        timer.interval = interval;
        timer.handler = handler;
        timers.Add(timer);
        return timer.id;
    }

    public static void DelTimer(uint id)
    {
        timers.RemoveAll(t => t.id == id);
    }

    public static void Tick()
    {
        long now = clock.ElapsedMilliseconds;
        foreach (Timer timer in timers.ToArray())
        {
            if (timer.due > now || !timers.Contains(timer))
            {
                continue;
            }
            if (timer.interval > 0)
            {
                // A late timer does not catch up: due 100, interval 10 and now 135 give 136, so it
                // fires once per Tick.
                timer.due = Math.Max(timer.due + timer.interval, now + 1);
            }
            else
            {
                timers.Remove(timer);
            }
            if (timer.handler != null)
            {
                timer.handler();
            }
        }
    }
}
