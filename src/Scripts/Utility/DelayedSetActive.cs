/*
 * Hides a target object at Start and shows it once more than the delay has passed. It then removes
 * or disables this component so it fires only once.
 */
using UnityEngine;

public class DelayedSetActive : MonoBehaviour
{
    [SerializeField] private bool destroyAfterSetActive = true;
    [SerializeField] private GameObject objectToSetActive;
    [SerializeField] private float timeBeforeSetActive;
    private float timer;

    void Start()
    {
        timer = 0.0f;
        objectToSetActive.SetActive(false);
    }

    void Update()
    {
        timer += Time.deltaTime;

        // The check is strictly greater, so a delay of 0 still fires on the first Update.
        if(timer > timeBeforeSetActive)
        {
            objectToSetActive.SetActive(true);

            if(destroyAfterSetActive == true)
                Destroy(this);
            else
                this.enabled = false;
        }
    }
}
