using UnityEngine;

public class CameraShaker : MonoBehaviour
{
    public Transform cameraTransform;
    public float bigShakeAmount = 0.3f;
    public float bigShakeDuration = 0.4f;

    private Vector3 startPosition;
    private float amount;
    private float duration;
    private float remaining;

    private void Start()
    {
        startPosition = cameraTransform.localPosition;
        enabled = false;
    }

    public void Shake_Big()
    {
        Shake(bigShakeAmount, bigShakeDuration);
    }

    private void Shake(float amount, float duration)
    {
        this.amount = amount;
        this.duration = duration;
        remaining = duration;
        enabled = true;
    }

    private void Update()
    {
        remaining -= Services.GameTime.tpf;
        if (remaining > 0f){
            Vector2 offset = Random.insideUnitCircle * amount * remaining / duration;
            cameraTransform.localPosition = startPosition + new Vector3(offset.x, offset.y, 0f);
        }else{
            cameraTransform.localPosition = startPosition;
            enabled = false;
        }
    }
}
