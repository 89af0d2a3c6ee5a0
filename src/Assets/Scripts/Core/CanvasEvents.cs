/*
 * Shows and hides the Canvas on the same object, and raises onEnable or onDisable only when the
 * state actually changes, so repeated calls do nothing. The getters let other code add listeners
 * at runtime.
 */
using UnityEngine;
using UnityEngine.Events;

public class CanvasEvents : MonoBehaviour
{
    private Canvas canvas;
    [SerializeField] private UnityEvent onEnable;
    [SerializeField] private UnityEvent onDisable;

    private void Awake()
    {
        canvas = GetComponent<Canvas>();
    }

    public void Enable()
    {
        if (!canvas.enabled)
        {
            canvas.enabled = true;
            onEnable.Invoke();
        }
    }

    public UnityEvent GetOnEnable()
    {
        return onEnable;
    }

    public void Disable()
    {
        if (canvas.enabled)
        {
            canvas.enabled = false;
            onDisable.Invoke();
        }
    }

    public UnityEvent GetOnDisable()
    {
        return onDisable;
    }

    public bool IsEnabled()
    {
        return canvas.enabled;
    }
}
