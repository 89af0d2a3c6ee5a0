/*
 * Pulses the object's scale evenly on all axes by ±bobScale in a sine wave based on real time.
 * Each frame removes the previous offset before adding the new one. Because real time is used,
 * pausing does not stop it, and all instances stay in phase.
 */
using UnityEngine;

public class ScaleBobber : MonoBehaviour
{
    public float bobRate;
    public float bobScale;

    private Vector3 scale;

    void OnSpawn()
    {
        scale.Set(0.0f, 0.0f, 0.0f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.localScale -= scale;

        scale = Vector3.one * Mathf.Sin(Time.realtimeSinceStartup * bobRate) * bobScale;

        transform.localScale += scale;
    }
}
