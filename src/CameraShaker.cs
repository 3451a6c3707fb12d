/*
 * Shakes the camera by random offsets around its starting local position that shrink linearly to
 * zero over bigShakeDuration, and disables itself between shakes so Update runs only while
 * shaking.
 */
using UnityEngine;

public class CameraShaker : MonoBehaviour
{
    public Transform cameraTransform;
    public float bigShakeAmount = 0.3f;
    public float bigShakeDuration = 0.4f;

    private Vector3 startPosition;
    private float remaining;

    private void Start()
    {
        startPosition = cameraTransform.localPosition;
        enabled = false;
    }

    public void Shake_Big()
    {
        remaining = bigShakeDuration;
        enabled = true;
    }

    private void Update()
    {
        remaining -= Services.GameTime.tpf;
        if (remaining > 0f){
            // Example: halfway through, remaining over duration is 0.5, so with the defaults the
            // offset reaches at most 0.15.
            Vector2 offset = Random.insideUnitCircle * bigShakeAmount * remaining / bigShakeDuration;
            cameraTransform.localPosition = startPosition + new Vector3(offset.x, offset.y, 0f);
        }else{
            cameraTransform.localPosition = startPosition;
            enabled = false;
        }
    }
}
