/*
 * Shows the scooter as broken or fixed from AttachedRascalTyre each frame and handles using the
 * tyre on it. AttachTyre takes the tyre out of the inventory straight away but sets the flag only
 * when Dropsy's put-down animation completes. It then plays a dance and the puzzle-solve sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class BehaviourRascalScooter : MonoBehaviour, IHandleEvents {
    AnimationManager manager;
    Walker walker;
    AnimationController controller;
	// Use this for initialization
	void Start () {
        manager = GetComponent<AnimationManager>();
        controller = GetComponentInChildren<AnimationController>();
        walker = GetComponent<Walker>();
	}
	
	// Update is called once per frame
	void Update () {
        
        // Called every frame, so the sprite follows the flag as soon as it changes.
        controller.Play(Flags.AttachedRascalTyre ? "Fixed" : "Broken");
	}
    public EventResponse HandleEvent(string type, string action)
    {
        if (type == "Arrive")
        {
            if(action == "Rascal Tyre")
            {
                AttachTyre();
            }
            else
            {
                return EventResponse.Unhandled;
            }
            return EventResponse.Handled;
        }
        return EventResponse.Unhandled;
    }

    void AttachTyre()
    {
        Inventory.Remove("Rascal Tyre");
        Director.Enqueue(Player.Dropsy.manager.ScriptedPlayCustom("Put Down", () => {
            Flags.AttachedRascalTyre = true;
        }), ScriptEvent.Do(() => {
            Player.Dropsy.manager.PlayCustom("Dance");
            SoundPlayer.Play("Audio/Sounds/UISounds/incidental-puzzlesolve");
            Dropsy.SoundDelighted();
        }));
    }
}
