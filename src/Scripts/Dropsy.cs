/*
 * Registers itself in Awake as both Player.Current and Player.Dropsy, and finds its
 * AnimationManager and Walker only in Start. So a Shrug event, queued as a one-pass custom clip,
 * needs Start to have run.
 */
using System;
using UnityEngine;

public class Dropsy : MonoBehaviour, IHandleEvents
{
    public static int ClownSteps;
    static Random random = new Random();
    public AnimationManager manager;
    public Walker walker;

    void Awake()
    {
        Player.Current = this;
        Player.Dropsy = this;
    }

    void Start()
    {
        manager = GetComponent<AnimationManager>();
        walker = GetComponent<Walker>();
    }

    public EventResponse HandleEvent(string type, string action)
    {
        if (type == "Shrug")
        {
            EnqueueShrug();
            return EventResponse.Handled;
        }
        return EventResponse.Unhandled;
    }

    public void GiveItem(string item)
    {
        manager.PlayCustom("Give");
    }

    public void EnqueueShrug()
    {
        Director.Enqueue(manager.ScriptedPlayCustom("Shrug"));
    }

    public static void SoundDelighted()
    {
        // The upper bound of Next is exclusive, so this picks delighted-1, -2 or -3.
        SoundPlayer.Play("Audio/Sounds/Dropsy/delighted-" + random.Next(1, 4));
    }
}
