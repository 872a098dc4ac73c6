/*
 * Controls the alien, which stays hidden, silent and unclickable until Appear is called, and which
 * can then be fed crystals and hugged. Feed queues the give, eating and pooping animations and
 * sets FedAlien when the pooping ends. From then on, Update keeps the happy animations and shows
 * the glowing rings until Dropsy has them. Hug succeeds only after feeding and sets HuggedAlien
 * when Dropsy's hug animation ends.
 */
using UnityEngine;

using System.Collections.Generic;

public class BehaviourAlien : MonoBehaviour, IHandleEvents {

    /// <summary>
    /// Guards Appear so the reveal runs once per instance.
    /// </summary>
    public bool appeared;

    Walker walker;
    AnimationManager manager;
    SpriteRenderer spriteRenderer;
    public Sprite GiveCrystals;
    GameObject rings;
    Transform hugpoint;

    // Use this for initialization
    void Start () {
        walker = gameObject.GetComponent<Walker>();
        manager = gameObject.GetComponent<AnimationManager>();
        spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        spriteRenderer.enabled = false;
        rings = GameObject.Find("Glowing Rings");
        hugpoint = GameObject.Find("AlienHugPoint").transform;

        // Random banter stays off until the alien appears; Appear switches it back on.
        var banters = GetComponents<DialogueRandomBanter>();
        foreach(var banter in banters)
        {
            banter.enabled = false;
        }
        GetComponent<Clickable>().Disabled = true;
    }

    void Update()
    {
        if (Flags.FedAlien)
        {
            // Reapplied every frame once fed, which also covers scene loads that happen after
            // feeding.
            manager.IdleAnimation = "Idle Happy";
            manager.TalkingAnimation = "Idle Happy";
        }
        // The rings show only between feeding and Dropsy picking them up.
        rings.SetActive(Flags.FedAlien && !Flags.DropsyHasRings);
    }


    public EventResponse HandleEvent(string type, string action)
    {
        if (type == "Arrive")
        {
            if (action == "Crystals")
            {
                Feed();
            }
            else if (action == "Click")
            {
                Talk();
            }
            else if (action == "Hug")
            {
                Hug();
            }
            else
            {
                return EventResponse.Unhandled;
            }

            return EventResponse.Handled;
        }
        return EventResponse.Unhandled;
    }

    public void Appear()
    {
        if(appeared) { return; }
        appeared = true;
        Director.Enqueue(
            ScriptEvent.Do(() => {
                spriteRenderer.enabled = true;
                manager.PlayCustom("Appear");
            }).Until(manager.NotPlayingCustom)
        );

        // Banter and clicks are enabled immediately, while the sprite shows only when the queued
        // step runs.
        var banters = GetComponents<DialogueRandomBanter>();
        foreach(var banter in banters)
        {
            banter.enabled = true;
        }
        GetComponent<Clickable>().Disabled = false;

    }

    void Feed()
    {
        Director.Enqueue(
            ScriptEvent.Do(Player.Dropsy.GiveItem, "Crystals").Until(Player.Dropsy.manager.NotPlayingCustom).Finally(() => {
                manager.IdleAnimation = "Idle Happy";
                manager.TalkingAnimation = "Idle Happy";
                Inventory.Remove("Crystals");
            }),
            0.1f,
            Dialogue2.ScriptPlay("Crystals!", gameObject),
            manager.ScriptedPlayCustom("Eat").Until(manager.NotPlayingCustom),
            manager.ScriptedPlayCustom("Poop", () => {
                // FedAlien is set in the poop animation's callback, so the rings and the happy
                // idle from Update start only then.
                Flags.FedAlien = true;
            }),
            Dialogue2.ScriptPlay("Like Dropsy", gameObject)
        );
    }

    void Talk()
    {
        Director.Enqueue(Dialogue2.ScriptPlay(Flags.FedAlien ? "Like Dropsy" : "Hungry", gameObject));
    }

    void Hug()
    {
        if (Flags.FedAlien)
        {
            Director.Enqueue(
                Player.Dropsy.walker.ScriptWalkTo(hugpoint.position.x, hugpoint.position.y, Directions.Left),
                ScriptEvent.Do(() => {
                    // HuggedAlien is set when Dropsy's hug animation ends, not when this step
                    // starts.
                    Player.Dropsy.manager.PlayCustom("Hug Success Low", () => {
                        Flags.HuggedAlien = true;
                    });
                    manager.PlayCustom("Hug");
                    manager.IdleAnimation = "Idle Happy";
                })
            );
        }
        else
        {
            Director.Enqueue(Dialogue2.ScriptPlay("Hungry", gameObject));
            Player.Dropsy.EnqueueShrug();
        }
    }
}
