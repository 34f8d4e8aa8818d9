/*
 * Stores each action with the frame number it was added in, and each Update runs those added in
 * earlier frames, in insertion order; an action queued during the current frame waits for the next
 * one. Each action's exception is logged, so one failure doesn't stop the rest.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主线程任务队列：加入的任务在之后一帧的Update里按加入顺序执行
/// </summary>
public class Loom : SingletonMono<Loom>
{
    private readonly List<KeyValuePair<int, Action>> items = new List<KeyValuePair<int, Action>>();

    public static void QueueOnMainThread(Action action)
    {
        // Reading Instance creates the driver object the first time it is used.
        Loom driver = Instance;
        lock (driver.items)
        {
            driver.items.Add(new KeyValuePair<int, Action>(Time.frameCount, action));
        }
    }

    void Update()
    {
        // Actions are collected under the lock but run outside it, so other callers of
        // QueueOnMainThread aren't held up while actions run.
        List<Action> running = new List<Action>();
        lock (items)
        {
            // The loop stops at the first item from the current frame; items are appended in frame
            // order, so every item after it is at least as new.
            while (items.Count > 0 && items[0].Key < Time.frameCount)
            {
                running.Add(items[0].Value);
                items.RemoveAt(0);
            }
        }
        foreach (Action action in running)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                LogUtil.error("Loom任务出错：" + e);
            }
        }
    }
}
