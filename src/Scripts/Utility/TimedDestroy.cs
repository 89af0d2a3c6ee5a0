/*
 * Destroys the whole GameObject once more than timeBeforeDestroy seconds have passed since it was
 * last enabled. Time spent disabled does not count, because Update does not run then.
 */
using UnityEngine;

public class TimedDestroy : MonoBehaviour
{
    [SerializeField] private float timeBeforeDestroy = 1.0f;
    private float timer;

    private void OnEnable()
    {
        timer = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if(timer > timeBeforeDestroy)
        {
            Destroy(this.gameObject);
        }
    }
}
