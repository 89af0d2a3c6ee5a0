/// <summary>
/// Bundles shake strength, duration and decay so they can be passed together to CameraShaker.Shake.
/// </summary>
[System.Serializable]
public class CameraShakeParameters
{
    public float shakeAmount = 1.0f;
    public float shakeDuration = 1.0f;
    public float shakeDecay = 1.0f;
}
