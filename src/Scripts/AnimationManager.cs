/*
 * Picks each frame what its character shows. A clip from PlayCustom holds until the
 * AnimationController has played it through once, and then its callback runs. Otherwise it shows
 * Walk while the Walker moves, Talk while Dialogue2 shows a line over it, and Idle for the rest.
 */
using System;
using UnityEngine;

// Chooses what its character's AnimationController shows: a custom clip played once,
// else walking, talking or idle.
public class AnimationManager : MonoBehaviour
{
    public string IdleAnimation = "Idle";
    public string TalkingAnimation = "Talk";
    public string WalkingAnimation = "Walk";
    AnimationController controller;
    Walker walker;
    string custom;
    Action onDone;

    void Start()
    {
        controller = GetComponentInChildren<AnimationController>();
        walker = GetComponent<Walker>();
    }

    void Update()
    {
        if (custom != null)
        {
            if (!controller.IsRepeating()) { return; }
            var done = onDone;
            custom = null;
            onDone = null;
            if (done != null) { done(); }
            // The callback started another custom clip, which the fallback below must not replace.
            if (custom != null) { return; }
        }
        controller.Play(walker != null && walker.Walking ? WalkingAnimation
            : Dialogue2.Showing(gameObject) ? TalkingAnimation : IdleAnimation);
    }

    public void PlayCustom(string clip, Action onDone = null)
    {
        custom = clip;
        this.onDone = onDone;
        // Clearing Playing makes Play restart the clip's timer even when the same clip is asked
        // for twice in a row.
        controller.Playing = null;
        controller.Play(clip);
    }

    public bool NotPlayingCustom()
    {
        return custom == null;
    }

    public ScriptEvent ScriptedPlayCustom(string clip, Action onDone = null)
    {
        return ScriptEvent.Do(() => PlayCustom(clip, onDone)).Until(NotPlayingCustom);
    }
}
