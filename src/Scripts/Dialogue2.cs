using System.Collections.Generic;
using UnityEngine;

// Shows a line of dialogue over its speaker for a while. Its pictures are missing art: the line's name stands in.
public class Dialogue2
{
    public static float Duration = 2;
    static Dictionary<GameObject, float> shownUntil = new Dictionary<GameObject, float>();

    public static void Play(string line, GameObject speaker)
    {
        // A replay pushes the end time later. Each speaker has one entry, never removed.
        shownUntil[speaker] = Time.time + Duration;
        Debug.Log(speaker.name + " says: " + line);
    }

    public static bool Showing(GameObject speaker)
    {
        float until;
        return shownUntil.TryGetValue(speaker, out until) && Time.time < until;
    }

    public static ScriptEvent ScriptPlay(string line, GameObject speaker)
    {
        // The step lasts the line's full Duration, 2 s by default.
        return ScriptEvent.Do(() => Play(line, speaker)).Until(() => !Showing(speaker));
    }
}
