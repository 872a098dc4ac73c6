using UnityEngine;

/// <summary>
/// Flag keys are the point names as written, spaces included.
/// </summary>
public class MapPoint : MonoBehaviour
{
    // The flags of the map points that count for ACH_CLOWNOGRAPHER: one a scene.
    public static string[] AchievementPoints = new string[] { "MapPoint Aizuchi Street", "MapPoint Bus Station", "MapPoint Buses" };
}
