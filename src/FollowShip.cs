using UnityEngine;

/// <summary>
/// The ship camera: after each frame's Update it stays at the target's position plus its offset.
/// </summary>
public class FollowShip : MonoBehaviour
{
    public static FollowShip instance;
    public Transform target;
    public Vector3 offset;

    void Awake()
    {
        instance = this;
    }

    void LateUpdate()
    {
        if (target != null)
        {
            transform.position = target.position + offset;
        }
    }
}
