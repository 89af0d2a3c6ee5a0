/*
 * Base for all enemy states. OnEnemyAwake caches the enemy, collider, animator and audio source
 * from the same object, so it must run before any other hook uses them. The remaining hooks are
 * empty defaults that subclasses override.
 */
using UnityEngine;

// Can only be initialized in an enemy awake stage
public class EnemyState : MonoBehaviour
{
    protected EnemyBase enemy;
    protected BoxCollider2D box;
    protected Animator anim;
    protected AudioSource audioSource;

    public virtual void OnEnemyAwake()
    {
        enemy = GetComponent<EnemyBase>();
        box = GetComponent<BoxCollider2D>();
        anim = GetComponent<Animator>();
        audioSource = GetComponent<AudioSource>();
    }

    public virtual void OnEnemyEnable()
    {

    }

    public virtual void OnEnemySetMovementSpeed(float percent)
    {

    }

    public virtual void OnStateEnter()
    {

    }

    public virtual void OnStateExit()
    {

    }

    public virtual void UpdateState()
    {

    }
}
