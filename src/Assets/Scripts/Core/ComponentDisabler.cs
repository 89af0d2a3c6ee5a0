/*
 * Turns off the referenced component whenever this component or its object is disabled.
 */
using UnityEngine;

public class ComponentDisabler : MonoBehaviour
{
    [SerializeField] private MonoBehaviour component;

    private void OnDisable()
    {
        component.enabled = false;
    }
}
