// Stand-in for the HeadLookController script: turns the head bone toward the point it is told to look at.
using UnityEngine;

public class HeadLookController : MonoBehaviour
{
    // The point to look at, in world space (MenuNinjaScript gives it positions).
    public Vector3 target;
    // The head bone; the object itself when not set.
    public Transform head;

    void LateUpdate()
    {
        if (!enabled)
            return;
        Transform bone = head != null ? head : transform;
        Vector3 direction = target - bone.position;
        if (direction != Vector3.zero)
            bone.rotation = Quaternion.LookRotation(direction);
    }
}
