/*
 * Moves the object once, from its local position at Start to that position plus the displacement,
 * over the set time in scaled time.
 */
using UnityEngine;

public class DisplacementScript : MonoBehaviour
{
    [SerializeField] private float time = 1.0f;
    [SerializeField] private Vector3 displacement;
    private float timer;
    private Vector3 position;
    private Vector3 target;

    private void Start()
    {
        OnSpawn();
    }

    private void OnSpawn()
    {
        timer = 0.0f;
        position = transform.localPosition;
        target = position + displacement;
    }

    private void Update()
    {
        if (timer < time)
        {
            timer += Time.deltaTime;
            // The last frame sets the exact target and fixes the timer at time, so later frames do
            // nothing.
            if (timer < time)
            {
                transform.localPosition = Vector3.Lerp(position, target, timer / time);
            }
            else
            {
                timer = time;
                transform.localPosition = target;
            }
        }
    }
}
