/*
 * Loads and plays a clip by path; ScriptPlay's step ends at once, not when the sound does.
 */
using UnityEngine;

public class SoundPlayer
{
    public static void Play(string path)
    {
        AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>(path), new Vector3(0, 0, 0));
    }

    public static ScriptEvent ScriptPlay(string path)
    {
        return ScriptEvent.Do(Play, path);
    }
}
