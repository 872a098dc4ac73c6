/*
 * Keeps the tollbooth arm and the exit behind it in step with TollboothOpen. Using Mousy on the
 * booth toggles the arm, queuing the open or close animation until it loops. The first opening
 * also queues a celebration and sets DropsyHasOpenedTollbooth.
 */
using UnityEngine;

public class BehaviourTollbooth : MonoBehaviour, IHandleEvents {
    AnimationController tollbootharm;
    public Clickable exit;

    void Awake()
    {
        // Awake runs before Start, so the arm is drawn closed until the booth has been opened
        // once.
        if (!Flags.DropsyHasOpenedTollbooth)
        {
            Flags.TollboothOpen = false;
        }
    }

    // Use this for initialization
    void Start () {
        tollbootharm = GameObject.Find("Tollbooth Arm").GetComponentInChildren<AnimationController>();
        // Dirty: Set the first frame
        tollbootharm.Play(Flags.TollboothOpen ? "Open" : "Close");
        // Jumps to the end so the arm starts in its resting pose instead of animating on load.
        tollbootharm.SkipToLastFrame();
    }

    void Update()
    {
        // The exit is clickable only while the booth is open.
        exit.Disabled = !Flags.TollboothOpen;
    }

    public EventResponse HandleEvent(string type, string action)
    {
        if (type == "Arrive")
        {
            if (action == "Mousy" && !Flags.TollboothOpen)
            {
                Director.Enqueue(ScriptEvent.Do(() =>
                {
                    tollbootharm.Play("Open");
                }).Until(tollbootharm.IsRepeating));

                if (!Flags.DropsyHasOpenedTollbooth)
                {
                    Director.Enqueue(
                        ScriptEvent.Do(() =>
                        {
                            SoundPlayer.Play("Audio/Sounds/UISounds/incidental-discovery");
                            Dropsy.SoundDelighted();
                            Player.Dropsy.manager.PlayCustom("Dance");
                        })
                    );
                    // Set at enqueue time, so the celebration is queued only on the first opening
                    // even before the queued steps run.
                    Flags.DropsyHasOpenedTollbooth = true;
                }
                // The flag changes immediately, before the queued arm animation plays, so the exit
                // unlocks on the next Update.
                Flags.TollboothOpen = true;
                return EventResponse.Handled;
            }
            else if (action == "Mousy" && Flags.TollboothOpen)
            {
                Director.Enqueue(ScriptEvent.Do(() =>
                {
                    tollbootharm.Play("Close");
                }).Until(tollbootharm.IsRepeating));

                Flags.TollboothOpen = false;
                return EventResponse.Handled;
            }
        }
        return EventResponse.Unhandled;
    }
}
