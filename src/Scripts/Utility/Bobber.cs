/*
 * Moves the object up and down along its up axis in a sine wave of height ±bobScale. Each frame
 * removes the previous offset before adding the new one, so other changes to the position are kept
 * and offsets do not build up.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bobber : MonoBehaviour
{
    public float bobRate;
    public float bobScale;

    /// <summary>
    /// The offset applied last frame, which is removed next frame.
    /// </summary>
    protected Vector3 position;
    protected float elapsedTime;

    void Start()
    {
        
    }

    protected virtual void UpdateElapsedTime() => elapsedTime += Time.deltaTime * bobRate;

    protected virtual void Update()
    {
        transform.localPosition -= position;
        UpdateElapsedTime();
        position = transform.up * (Mathf.Sin(elapsedTime) * bobScale);
        transform.localPosition += position;
    }
}
