/*
 * Deactivates its GameObject once more than time seconds have passed since it was enabled. The
 * timer resets on each enable, so the object can be reused.
 */
using UnityEngine;

public class TimedDisable : MonoBehaviour
{
    [SerializeField] private float time = 1.0f;
    private float timer;

    private void OnEnable()
    {
        timer = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if(timer > time)
        {
            this.gameObject.SetActive(false);
        }
    }
}
