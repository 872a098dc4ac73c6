/*
 * Only carries a static Used flag, kept apart from GameState.
 */
using UnityEngine;

public class BehaviourBathroomToilet : MonoBehaviour
{
    public static bool Used;
}
