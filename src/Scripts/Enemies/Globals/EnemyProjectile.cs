/*
 * Moves left at a constant speed each frame. Once its collider's left edge passes Base.border, it
 * damages the base, spawns a spark at the base's x and the shot's height, and returns itself to
 * the pool.
 */
using UnityEngine;

public class EnemyProjectile : MonoBehaviour
{
    [HideInInspector] public float damage;
    [SerializeField] private float shotSpeed = 10;

    [SerializeField] BoxCollider2D box;

    PooledObject pool;

    private void Start()
    {
        pool = GetComponent<PooledObject>();
    }

    private void Update()
    {
        transform.position += Vector3.left * shotSpeed * Time.deltaTime;
        if (box.bounds.min.x < Base.border)
        {
            Base.TakeDamage(damage);
            ParticlesManager.GenerateSpark(Vector2.right * Base.xPos + Vector2.up * transform.position.y);
            pool.Destroy();
        }
    }
}
