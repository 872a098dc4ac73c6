using System;
using UnityEngine;

// Now and then, while the player has control, one of its lines.
public class DialogueRandomBanter : MonoBehaviour
{
    public string[] Lines;
    public float Interval = 10;
    static Random random = new Random();
    float next;

    void Start()
    {
        next = Time.time + Interval;
    }

    void Update()
    {
        if (Director.BlockControl || Time.time < next) { return; }
        // The next line comes after 0.5 to 1.5 times Interval: 5 to 15 s by default.
        next = Time.time + Interval * (0.5f + (float)random.NextDouble());
        Dialogue2.Play(Lines[random.Next(Lines.Length)], gameObject);
    }
}
