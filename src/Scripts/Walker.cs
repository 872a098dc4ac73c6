/*
 * Moves its object straight toward the target by Speed times deltaTime each Update, and lands
 * exactly on it once it is within one step. ScriptWalkTo makes a walk a Director step that lasts
 * while Walking is true; Stop ends a walk without its arrival callback.
 */
using System;
using UnityEngine;

public enum Directions { None, Left }

// Walks its object to a point at a walking pace.
public class Walker : MonoBehaviour
{
    public float Speed = 100;
    public bool Walking;
    public Directions Facing;
    float targetX, targetY;
    Directions arrivalFacing;
    Action onArrive;

    public ScriptEvent ScriptWalkTo(float x, float y, Directions facing, Action onArrive = null)
    {
        return ScriptEvent.Do(() => {
            targetX = x;
            targetY = y;
            arrivalFacing = facing;
            this.onArrive = onArrive;
            Walking = true;
        }).Until(() => !Walking);
    }

    public void Stop()
    {
        Walking = false;
        onArrive = null;
    }

    void Update()
    {
        if (!Walking) { return; }
        var position = transform.position;
        float dx = targetX - position.x, dy = targetY - position.y;
        // At Speed 100 and the engine's 0.05 s frame, a step is 5 units. A walk from 400 to 0
        // therefore moves 79 frames and snaps onto 0 on the 80th.
        float distance = (float)Math.Sqrt(dx * dx + dy * dy), step = Speed * Time.deltaTime;
        if (distance > step)
        {
            transform.position = new Vector3(position.x + dx / distance * step, position.y + dy / distance * step, position.z);
            return;
        }
        transform.position = new Vector3(targetX, targetY, position.z);
        Walking = false;
        // Facing None keeps whatever facing the walker already had.
        if (arrivalFacing != Directions.None) { Facing = arrivalFacing; }
        var arrived = onArrive;
        onArrive = null;
        if (arrived != null) { arrived(); }
    }
}
