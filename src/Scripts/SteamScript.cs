using UnityEngine;

/// <summary>
/// Empty MonoBehaviour with no members; attaching it adds no behaviour.
/// </summary>
public class SteamScript : MonoBehaviour
{
}
