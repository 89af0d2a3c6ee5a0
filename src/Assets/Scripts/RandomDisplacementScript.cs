/*
 * On every enable, picks a random direction in the XY plane and eases the local position toward a
 * point displacement units away, for time seconds.
 */
using UnityEngine;

public class RandomDisplacementScript : MonoBehaviour
{
    float timer;
    [SerializeField] float time = 1;
    [SerializeField] float rate = 1;
    [SerializeField] float displacement;

    Vector3 rand;
    Vector3 target;
    void OnEnable()
    {
        timer = 0;
        // Each component is drawn from -100 to 100 and the vector is then normalised, so only its
        // direction counts.
        rand.Set(Random.Range(-100f, 100f), Random.Range(-100f, 100f), 0);
        target = transform.localPosition + rand.normalized * displacement;
    }

    void Update()
    {
        if (timer < time)
        {
            timer += Time.deltaTime;
            if (timer < time)
            {
                // Each frame closes deltaTime × rate of the remaining gap, so the target may not
                // be reached before time runs out.
                transform.localPosition += (target - transform.localPosition) * Time.deltaTime * rate;
            }
            else
            {
                // Clamping the timer stops all further movement until the next enable.
                timer = time;
            }
        }
    }
}
