/*
 * Handles clicks on a locked door: when Dropsy arrives after a click, it queues the locked-door
 * sound, a half-second pause and a shrug, and leaves every other event unhandled.
 */
using UnityEngine;

public class BehaviourLockedDoor : MonoBehaviour, IHandleEvents {
    AnimationManager manager;
    Walker walker;

    // Use this for initialization
    void Start () {
        manager = GetComponentInChildren<AnimationManager>();
        walker = GetComponentInChildren<Walker>();
    }

    public EventResponse HandleEvent(string type, string action)
    {
        if(type == "Arrive")
        {
            if(action == "Click")
            {
                Director.Enqueue(SoundPlayer.ScriptPlay("Audio/Sounds/new sounds/skyscraper sounds/door-locked"), 0.5);
                Player.Dropsy.EnqueueShrug();
            }
            else
            {
                return EventResponse.Unhandled;
            }
            return EventResponse.Handled;
        }
        return EventResponse.Unhandled;
    }
}
