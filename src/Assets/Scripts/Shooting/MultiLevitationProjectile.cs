/*
 * Spreads the first stat.projectile child projectiles evenly on a circle of the given radius and
 * hides the rest.
 */
using UnityEngine;

public class MultiLevitationProjectile : LevitationProjectile
{
    [SerializeField]
    private GameObject[] proj = new GameObject[1];

    [SerializeField]
    private float radius = 2.5f;

    public override void SetStats(ShooterStatsheet stat)
    {
        base.SetStats(stat);
        float angle = 0;
        // Example with 3 projectiles and radius 2.5: angles 0, 120 and 240 place them at (0, 2.5),
        // about (2.17, -1.25) and about (-2.17, -1.25), measured clockwise from up.
        float angleInterval = 360f / stat.projectile;
        for (int i = 0; i < proj.Length; i++)
        {
            proj[i].SetActive(i < stat.projectile);
            if (!proj[i].activeInHierarchy)
            {
                continue;
            }
            proj[i].transform.localPosition = GetProjPosition(angle);
            proj[i].transform.localRotation = Quaternion.Euler(0f, 0f, -angle + 90f);
            angle += angleInterval;
        }
    }

    private Vector2 GetProjPosition(float angle)
    { 
        return new Vector2(radius * Mathf.Sin(angle * Mathf.Deg2Rad), radius * Mathf.Cos(angle * Mathf.Deg2Rad));
    }
}
