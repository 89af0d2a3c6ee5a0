/*
 * Enables the referenced component at once or after a delay in scaled time, and optionally does so
 * every time this object is enabled.
 */
using System.Collections;
using UnityEngine;

public class ComponentEnabler : MonoBehaviour
{
    [SerializeField] private bool onEnable = true;
    [SerializeField] private float delay;
    [SerializeField] private MonoBehaviour component;

    private IEnumerator DelayedEnable()
    {
        yield return new WaitForSeconds(delay);
        component.enabled = true;
    }

    public void Enable()
    {
        if (delay > 0)
        {
            // Cancels any pending delayed enable, so repeated calls within the delay enable the
            // component once, timed from the last call.
            StopAllCoroutines();
            StartCoroutine(DelayedEnable());
        }
        else
        {
            component.enabled = true;
        }
    }

    private void OnEnable()
    {
        if (onEnable)
        {
            Enable();
        }
    }
}
