/*
 * Only carries a static Used flag, kept apart from GameState.
 */
using UnityEngine;

public class BehaviourPotty : MonoBehaviour
{
    public static bool Used;
}
