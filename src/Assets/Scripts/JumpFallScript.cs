/*
 * Moves the object each frame under a constant acceleration, like a thrown body. It restores the
 * inspector's starting velocity and acceleration on every enable, so a reused object repeats the
 * same arc.
 */
using UnityEngine;

public class JumpFallScript : MonoBehaviour
{
    [SerializeField] Vector3 velocity, acceleration;
    Vector3 initialVelocity, initialAcceleration;
    void Awake()
    {
        initialVelocity = velocity;
        initialAcceleration = acceleration;
    }

    void OnEnable()
    {
        velocity = initialVelocity;
        acceleration = initialAcceleration;
    }

    // Update is called once per frame
    void Update()
    {
        // Position moves by the old velocity before velocity is updated for the next frame.
        transform.position += velocity * Time.deltaTime;
        velocity += acceleration * Time.deltaTime;
    }
}
