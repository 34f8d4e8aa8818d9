/*
 * Keeps named countdown timers in a static dictionary and counts them down in the singleton
 * Instance's Update, using Time.deltaTime times each timer's rate. New adds or replaces an entry
 * and touches Instance so that a driver exists, and the other public methods find entries by key
 * through Get. When a timer reaches zero, a looping timer is rewound and kept and a one-shot is
 * removed. Fire then runs cb and completeDelegate(id).
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 计时器（秒，受timeScale影响）。计时器放在共享表中，由Instance的Update驱动，
/// 所以Lua中 new 出来的TimeClock也能计时
/// </summary>
public class TimeClock : SingletonMono<TimeClock>
{
    private class Clock
    {
        public float duration;
        public float remain;
        public UnityAction cb;
        public bool isLoop;
        public UnityAction<ulong> completeDelegate;
        public ulong id;
        public float rate;
        public bool paused;
    }

    private static Dictionary<string, Clock> clocks = new Dictionary<string, Clock>();
    private static int keyIndex;

    public void New(float duration, UnityAction cb)
    {
        // The generated key is not returned, so this timer cannot later be paused or cancelled by
        // key.
        New(null, duration, cb);
    }

    /// <summary>
    /// 新建计时器，key为空时自动生成，同名计时器会被替换
    /// </summary>
    public void New(string key, float duration, UnityAction cb, bool isLoop = false, UnityAction<ulong> completeDelegate = null, ulong id = 0, float rateSources = 1)
    {
        if (key == null)
        {
            key = "TimeClock_" + (++keyIndex);
        }
        // A timer with the same key is replaced without firing. With rateSources 2, a 3 s duration
        // ends after 1.5 s of scaled time.
        clocks[key] = new Clock { duration = duration, remain = duration, cb = cb, isLoop = isLoop, completeDelegate = completeDelegate, id = id, rate = rateSources };
        //确保有驱动计时的实例（取Instance时没有会自动创建）
        _ = Instance;
    }

    /// <summary>
    /// 取消计时器，bCallbackFun为true时执行回调
    /// </summary>
    public bool Cancel(string key, bool bCallbackFun = false)
    {
        Clock clock = Get(key);
        if (clock == null)
        {
            return false;
        }
        // The entry is removed before Fire, so a callback that re-creates this key keeps its new
        // timer.
        clocks.Remove(key);
        if (bCallbackFun)
        {
            Fire(clock);
        }
        return true;
    }

    public bool Contains(string key)
    {
        return Get(key) != null;
    }

    public void Pause(string key)
    {
        Clock clock = Get(key);
        if (clock != null)
        {
            clock.paused = true;
        }
    }

    public void Continue(string key)
    {
        Clock clock = Get(key);
        if (clock != null)
        {
            clock.paused = false;
        }
    }

    /// <summary>
    /// 重新设置计时时间
    /// </summary>
    public void ResetTime(string key, float time)
    {
        Clock clock = Get(key);
        if (clock != null)
        {
            clock.duration = time;
            clock.remain = time;
        }
    }

    /// <summary>
    /// 剩余时间（秒），没有该计时器返回0
    /// </summary>
    public float GetRemainTime(string key)
    {
        Clock clock = Get(key);
        return clock == null ? 0 : Math.Max(clock.remain, 0);
    }

    /// <summary>
    /// 计时器是否存在并且正在计时
    /// </summary>
    public bool CheckClock(string key)
    {
        Clock clock = Get(key);
        return clock != null && !clock.paused;
    }

    private Clock Get(string key)
    {
        Clock clock = null;
        if (key != null)
        {
            clocks.TryGetValue(key, out clock);
        }
        return clock;
    }

    void Update()
    {
        // Other TimeClock objects return here, so the shared table is counted once per frame.
        if (clocks.Count == 0 || this != Instance)
        {
            return;
        }
        float deltaTime = Time.deltaTime;
        // The loop runs over a copy because callbacks may add or cancel timers during it; the Get
        // check skips entries cancelled or replaced earlier in this frame.
        foreach (KeyValuePair<string, Clock> pair in new List<KeyValuePair<string, Clock>>(clocks))
        {
            Clock clock = pair.Value;
            if (clock.paused || Get(pair.Key) != clock)
            {
                continue;
            }
            clock.remain -= deltaTime * clock.rate;
            if (clock.remain > 0)
            {
                continue;
            }
            if (clock.isLoop)
            {
                // The overshoot is carried into the next period: duration 1 and remain -0.1 give
                // 0.9. A frame longer than a period still fires only once, and a duration of 0
                // fires every frame.
                clock.remain = clock.duration > 0 ? Math.Max(clock.remain + clock.duration, 0) : 0;
            }
            else
            {
                clocks.Remove(pair.Key);
            }
            Fire(clock);
        }
    }

    /// <summary>
    /// cb runs before completeDelegate, and either may be null.
    /// </summary>
    private void Fire(Clock clock)
    {
        if (clock.cb != null)
        {
            clock.cb();
        }
        if (clock.completeDelegate != null)
        {
            clock.completeDelegate(clock.id);
        }
    }
}
