/*
 * Turns this object to face target on every physics step.
 */
using UnityEngine;

public class LookatBall : MonoBehaviour
{
    public Transform target;

    void FixedUpdate()
    {
        transform.LookAt(target);
    }
}
