/*
 * Queues a walk of the current player to this object. On arrival, each IHandleEvents component
 * here is offered the action in turn until one handles it.
 */
using UnityEngine;

// What the player clicks, hugs or drops an item on.
public class Clickable : MonoBehaviour
{
    public bool Disabled;

    public void Use(string action)
    {
        if (Disabled) { return; }
        Director.Enqueue(Player.Current.walker.ScriptWalkTo(transform.position.x, transform.position.y, Directions.None, () => {
            foreach (var handler in GetComponents<IHandleEvents>())
            {
                if (handler.HandleEvent("Arrive", action) == EventResponse.Handled) { return; }
            }
        }));
    }
}
