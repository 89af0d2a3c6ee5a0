/*
 * Pooled health-bar UI whose position offset goes through the base class's SetOffset. Its size
 * comes from SetSpecifications, and its fill is a fraction from 0 to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealthBar : FosterChild
{
    PooledObject pool;

    [SerializeField] private RectTransform rect;
    [SerializeField] private Image barFill;

    private void Start()
    {
        pool = GetComponent<PooledObject>();
    }

    /// <summary>
    /// Fetches the pool component itself when Destroy is called before Start has run.
    /// </summary>
    public void Destroy()
    {
        if (!pool)
        {
            pool = GetComponent<PooledObject>()
                ;
        }
        pool.Destroy();
    }

    public void SetSpecifications(Vector3 offset, Vector2 dimensions)
    {
        SetOffset(offset);
        rect.sizeDelta = dimensions;
    }

    public void SetFill(float fillAmount)
    {
        barFill.fillAmount = fillAmount;
    }
}
