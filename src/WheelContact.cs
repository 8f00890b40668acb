/*
 * Plain data holder for one wheel's ground contact: hit state, collider, point, normal, relative
 * velocity, distance, friction and surface type.
 */
using UnityEngine;
public class WheelContact
{

    public bool grounded;
    public Collider col;
    public Vector3 point;
    public Vector3 normal;
    public Vector3 relativeVelocity;
    public float distance;
    public float surfaceFriction;
    public int surfaceType;
}
