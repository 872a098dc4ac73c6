using UnityEngine;

// Plays a named clip frame by frame. The art is missing: every clip is a few blank frames.
public class AnimationController : MonoBehaviour
{
    public int Frames = 4;
    public float FrameRate = 10;
    public string Playing;
    float started;

    public void Play(string clip)
    {
        if (clip == Playing) { return; }
        Playing = clip;
        started = Time.time;
        Debug.Log(gameObject.name + " animates: " + clip);
    }

    public bool IsRepeating()
    {
        // True once one run of the clip has passed: 4 frames at 10 a second is 0.4 s.
        return Time.time - started >= Frames / FrameRate;
    }

    public void SkipToLastFrame()
    {
        started = Time.time - (Frames - 1) / FrameRate;
    }
}
