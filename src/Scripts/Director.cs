/*
 * The queue is static, so any script can Enqueue, and Awake empties it for a new scene. Each
 * Update checks achievements, then runs through every step already finished, so instant events
 * chain within one frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Runs the scene's queued steps one after another across frames:
// a ScriptEvent until it is done, a number as a wait of that many seconds.
public class Director : MonoBehaviour
{
    static Queue<object> queue = new Queue<object>();
    static object current;
    static float waitUntil;

    public static bool BlockControl { get { return current != null || queue.Count > 0; } }

    public static void Enqueue(params object[] steps)
    {
        foreach (var step in steps)
        {
            if (step != null) { queue.Enqueue(step); }
        }
    }

    void Awake()
    {
        queue.Clear();
        current = null;
    }

    void Update()
    {
        Achievements.CheckAchievements();
        while (true)
        {
            var scriptEvent = current as ScriptEvent;
            if (scriptEvent != null)
            {
                if (!scriptEvent.Done()) { return; }
                scriptEvent.End();
            }
            else if (current != null && Time.time < waitUntil) { return; }

            if (queue.Count == 0) { current = null; return; }
            current = queue.Dequeue();
            // An event begins at once. Any other step is read as seconds through Convert.ToSingle,
            // so a float 1f and a double 0.5 both work: at Time.time 2, a 0.5 step waits until
            // 2.5.
            scriptEvent = current as ScriptEvent;
            if (scriptEvent != null) { scriptEvent.Begin(); }
            else { waitUntil = Time.time + Convert.ToSingle(current); }
        }
    }
}
