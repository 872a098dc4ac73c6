/*
 * Drives the airport guard, who blocks Dropsy until the scooter's tyre is fixed. Update halts
 * Dropsy whenever he is left of a point 50 units right of the guard while the tyre is unattached
 * and control is free. Arrival events go to Talk, Hug, AcceptTyre or Halt. Talk picks its reaction
 * from HuggedAirportGuard, ShowedAirportGuardTyre and AttachedRascalTyre, and its successful paths
 * end in the hug that sets HuggedAirportGuard. Animation names pass through Hatify, which picks
 * hat variants once the guard was hugged before the scene loaded.
 */
using UnityEngine;

public class BehaviourAirportGuard : MonoBehaviour, IHandleEvents {
    AnimationManager manager;
    Walker walker;
    Transform hugpoint;
    public Sprite GiveTyre;

    /// <summary>
    /// Reset to false on every Start and set when the guard switches to the awake idle; it stops
    /// Talk from replaying the wake-up.
    /// </summary>
    bool guardisawake;

    /// <summary>
    /// Read from HuggedAirportGuard only in Start, so a hug mid-scene changes no animation names
    /// until the scene loads again.
    /// </summary>
    bool hatted;

    // Use this for initialization
    void Start () {
        manager = GetComponent<AnimationManager>();
        walker = GetComponent<Walker>();
        hugpoint = GameObject.Find("GuardHugPoint").transform;
        guardisawake = false;
        if (Flags.HuggedAirportGuard)
        {
            hatted = true;
        }
        manager.IdleAnimation = Hatify("Idle");
        manager.TalkingAnimation = Hatify("Yell");
        manager.WalkingAnimation = Hatify("Walk");
    }

    public EventResponse HandleEvent(string type, string action)
    {
        if (type == "Arrive")
        {
            if (action == "Rascal Tyre")
            {
                AcceptTyre();
            }
            else if(action == "Hug" && Flags.HuggedAirportGuard)
            {
                Hug();
            }
            else if (action == "Hug" && !Flags.HuggedAirportGuard)
            {
                // Before the first hug, a hug attempt is treated as talking, and that leads to the
                // hug only if the tyre is attached.
                Talk();

            }
            else if(action == "Click")
            {
                Talk();
            }
            else
            {
                // Any other item used on the guard triggers a halt without pushing Dropsy back;
                // every Arrive action is reported as handled.
                Halt(false);
            }
            return EventResponse.Handled;
        }
        return EventResponse.Unhandled;
    }

    // Update is called once per frame
    void Update () {
        if (!Director.BlockControl)
        {
            // Runs every frame, so Halt is queued again on each frame where control is not blocked
            // and Dropsy is still in range.
            if(Player.Dropsy.transform.position.x < transform.position.x + 50 && !Flags.AttachedRascalTyre)
            {
                Halt(true);
            }
        }
    }

    string Hatify(string anim)
    {
        if (!hatted)
        {
            return anim;
        }
        // Only these five names have hat variants; for example, with the hat "Talk" becomes "Talk
        // Hat", while "Yell" and "Walk" stay as they are.
        if(anim == "Idle" || anim == "Wake Up" || anim == "Talk" || anim == "Idle Awake" || anim == "Hug")
        {
            return anim + " Hat";
        }
        else
        {
            return anim;
        }
    }

    void Halt(bool tooClose)
    {
        manager.TalkingAnimation = Hatify("Yell");
        var player = Player.Current;
        player.walker.Stop();
        // The queued sequence is: wake-up animation, the halt line with Dropsy's scared reaction,
        // a 2.8 second pause and the accident line. When tooClose, a walk 60 units to the right
        // facing left follows, then a shrug.
        Director.Enqueue(manager.ScriptedPlayCustom(Hatify("Wake Up")), ScriptEvent.Do(() => {
            Dialogue2.Play("Halt", gameObject);
            SoundPlayer.Play("Audio/Sounds/Dropsy/scared-1");
            Player.Dropsy.manager.PlayCustom("Scared");
         }), 2.8f, Dialogue2.ScriptPlay("Accident", gameObject), tooClose ? player.walker.ScriptWalkTo(player.transform.position.x + 60, player.transform.position.y, Directions.Left, () => {
             Player.FireEvent("Shrug", null);
         }) : null);
    }

    void AcceptTyre()
    {
        // Set at once rather than when the queued give finishes. The tyre stays in the inventory
        // here; BehaviourRascalScooter.AttachTyre is what removes it.
        Flags.ShowedAirportGuardTyre = true;
        manager.TalkingAnimation = Hatify("Talk");
        // The give animation must finish before the guard wakes and speaks.
        Director.Enqueue(ScriptEvent.Do(Player.Dropsy.GiveItem, "Rascal Tyre").Until(Player.Dropsy.manager.NotPlayingCustom),
                         0.1f,
                         manager.ScriptedPlayCustom(Hatify("Wake Up")),
                         Dialogue2.ScriptPlay("You Found My Tyre?", gameObject),
                         0.1,
                         ScriptEvent.Do(() => {
                             manager.IdleAnimation = Hatify("Idle Awake");
                             guardisawake = true;
                         }));
    }

    void Talk()
    {
        manager.TalkingAnimation = Hatify ("Talk");
        // Skipped once the guard is awake, so the wake-up plays at most once per scene load on
        // this path.
        if (!guardisawake)
        {
            Director.Enqueue(manager.ScriptedPlayCustom(Hatify("Wake Up")));
        }
        // Branch order matters: an earlier hug overrides every tyre state, and the last branch is
        // reached only when the tyre was neither shown nor attached.
        if(Flags.HuggedAirportGuard)
        {
            Director.Enqueue(Dialogue2.ScriptPlay("Like Dropsy", gameObject));
        }
        else if (Flags.ShowedAirportGuardTyre && Flags.AttachedRascalTyre)
        {
            Director.Enqueue(
                Dialogue2.ScriptPlay("Thank You", gameObject),
                Player.Dropsy.walker.ScriptWalkTo(hugpoint.position.x, hugpoint.position.y, Directions.None, () =>
                {
                    Player.Dropsy.manager.PlayCustom("Hug Success Side");
                    manager.PlayCustom(Hatify("Hug"));
                    Flags.HuggedAirportGuard = true;
                })
            );
        }
        else if (!Flags.ShowedAirportGuardTyre && Flags.AttachedRascalTyre)
        {
            // The tyre was attached without being shown first, so the guard plays both lines,
            // wakes between them, and then hugs.
            Director.Enqueue(
                Dialogue2.ScriptPlay("You Found My Tyre?", gameObject),
                ScriptEvent.Do(() =>
                {
                    manager.IdleAnimation = Hatify("Idle Awake");
                    guardisawake = true;
                }),
                Dialogue2.ScriptPlay("Thank You", gameObject),
                Player.Dropsy.walker.ScriptWalkTo(hugpoint.position.x, hugpoint.position.y, Directions.None, () =>
                    {
                        Player.Dropsy.manager.PlayCustom("Hug Success Side");
                        manager.PlayCustom(Hatify("Hug"));
                        Flags.HuggedAirportGuard = true;
                    })
            );
        }
        else if (Flags.ShowedAirportGuardTyre && !Flags.AttachedRascalTyre)
        {
            Director.Enqueue(Dialogue2.ScriptPlay("Fix My Scooter?", gameObject));
        }
        else if (!Flags.ShowedAirportGuardTyre)
        {
            Yell();
        }
    }

    void Hug()
    {
        // Reached only when already hugged, so it replays the hug without dialogue.
        Director.Enqueue(
                Player.Dropsy.walker.ScriptWalkTo(hugpoint.position.x, hugpoint.position.y, Directions.None, () =>
                {
                    Player.Dropsy.manager.PlayCustom("Hug Success Side");
                    manager.PlayCustom(Hatify("Hug"));
                    Flags.HuggedAirportGuard = true;
                })
           );
    }

    void Yell()
    {
        // Works like Halt but without the wake-up step, and it always pushes Dropsy 60 units right
        // with no facing direction.
        manager.TalkingAnimation = Hatify("Yell");
        var player = Player.Current;
        player.walker.Stop();
        Director.Enqueue(ScriptEvent.Do(() => {
            Dialogue2.Play("Halt", gameObject);
            SoundPlayer.Play("Audio/Sounds/Dropsy/scared-1");
            Player.Dropsy.manager.PlayCustom("Scared");
         }), 2.8f, Dialogue2.ScriptPlay("Accident", gameObject), player.walker.ScriptWalkTo(player.transform.position.x + 60, player.transform.position.y, Directions.None, () => {
             Player.FireEvent("Shrug", null);
         }));
    }
}
