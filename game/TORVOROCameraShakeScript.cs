/*
 * Shakes a camera by moving it to random offsets around the position it had when startShaking was
 * called, then puts it back once the shake time has run out. startShaking records that rest
 * position and arms the effect, and LateUpdate moves the camera each frame until the time reaches
 * zero.
 */
using UnityEngine;

public class TORVOROCameraShakeScript : MonoBehaviour
{
    public Transform camTransform;
    float shakeDuration;
    Vector3 originalPos;
    float shakeAmount = 0.2f;
    float decreaseFactor = 1.5f;
    bool canShake = false;

    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = this.GetComponent(typeof(Transform)) as Transform;
        }
    }

    void LateUpdate()
    {
        // Below a time scale of 0.1 nothing moves and the remaining time does not decrease, so a
        // shake started during a pause waits until time resumes.
        if (!this.canShake || Time.timeScale < 0.1f)
            return;

        if (shakeDuration > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            // With decreaseFactor 1.5, startShaking(1.5f) runs out after about one second of
            // scaled time.
            shakeDuration -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shakeDuration = 0f;
            camTransform.localPosition = originalPos;
            this.canShake = false;
        }
    }

    public void startShaking(float shakeTimeNew)
    {
        originalPos = camTransform.localPosition;
        shakeDuration = shakeTimeNew;
        this.canShake = true;
    }
}
