/*
 * Rotates the object each frame by speed degrees per second, by default 40 around Y.
 */
using UnityEngine;


public class CFX2_AutoRotate : MonoBehaviour
{
    public Vector3 speed = new Vector3(0, 40f, 0);

    void Update()
    {
        transform.Rotate(speed * Time.deltaTime);
    }
}
