/*
 * Drives a hero that shoots on its own. Each frame UpdateAI advances a timer, and when enemies
 * exist and the timer passes the shooter's cooldown, BeginShoot picks a target and sets the Action
 * trigger. The shot itself comes later from Shoot, which checks the target again and passes it to
 * OnShoot. Subclasses override these hooks to change timing, targeting or which shooter fires.
 */
using UnityEngine;

public class AIController : MonoBehaviour
{
    [SerializeField] private bool debugMode;
    [SerializeField] protected HeroContent heroContent;
    [SerializeField] protected Animator anim;
    [SerializeField] protected Shooter shooter;
    [SerializeField] protected AudioSourceComponent audioSource;

    protected float fireRateTimer = 0f;
    protected GameObject target = null;

    /// <summary>
    /// Animator and shooter fields left unassigned fall back to components on the same object, and
    /// debug mode loads with damage 1 at level 1.
    /// </summary>
    protected void Awake() {
        anim = anim ? anim : GetComponent<Animator>();
        shooter = shooter ? shooter : GetComponent<Shooter>();

        if (debugMode) {
            Load(1f, 1);
        }
    }

    /// <summary>
    /// Returns one active object tagged Enemy, with no distance check, or null when there is none.
    /// </summary>
    GameObject FindClosestEnemy() {
        return GameObject.FindGameObjectWithTag("Enemy");
    }

    void Update() {
        UpdateAI();
    }

    protected virtual bool CanFire() {
        return fireRateTimer > shooter.GetFiringCooldown();
    }

    protected virtual void UpdateAI() {
        fireRateTimer += Time.deltaTime;

        if (EnemyBase.count > 0 && CanFire())
        {
            BeginShoot();
        }
    }

    protected virtual void OnBeginShoot() {
        anim.SetTrigger("Action");
        fireRateTimer = 0f;
    }

    protected virtual void BeginShoot()
    {
        // A destroyed Unity object tests false, and an inactive one is skipped, so only a live
        // target is reused.
        if (target && target.activeInHierarchy)
        {
            OnBeginShoot();
            return;
        }

        target = FindClosestEnemy();

        if (target)
        {
            OnBeginShoot();
            return;
        }

        // With no enemy found the timer is not reset, so the attempt repeats on the next frame.
        target = null;
    }

    protected virtual void OnShoot(GameObject target) {
        if (target) {
            shooter.Fire(target.GetComponent<BoxCollider2D>().bounds.center);
        } else {
            // With no target the shot aims one unit to the right of the shooter.
            shooter.Fire(shooter.transform.position + Vector3.right);
        }

        if (audioSource) {
            audioSource.Play();
        }
    }

    protected virtual void Shoot()
    {
        if (target && target.activeInHierarchy)
        {
            OnShoot(target);
            return;
        }

        // The target may have died between the trigger and the shot, so it is looked up again
        // here.
        var _target = FindClosestEnemy();

        if (_target)
        {
            OnShoot(_target);
            target = _target;
            return;
        }

        OnShoot(null);
        target = null;
    }

    public virtual void Load(float playerDamage, int level)
    {
        if (shooter) {
            shooter.Load(playerDamage, heroContent, level);
        }
    }
}
