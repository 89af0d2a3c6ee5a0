/*
 * Runs the shared life cycle of a pooled enemy. On each enable it recomputes health from the
 * current stage, resets immunity and speed, and enters its default state. Each frame it forwards
 * Update to the active EnemyState. Projectile, spell and damage-over-time hits all pass through
 * ApplyDamage, which creates a health bar on demand and switches to deathState at zero health.
 * Death and removal are separate steps: OnDeath only changes state, while Despawn counts the kill
 * and returns the object to its pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyBase : MonoBehaviour {
    /// <summary>
    /// Incremented in OnEnable and decremented in OnDisable, so it counts the enemies that are
    /// currently enabled across all instances.
    /// </summary>
    public static int count = 0;
    /// <summary>
    /// Shared multiplier that GetDamageMultiplier returns for damage-over-time ticks. BossBase
    /// overrides that method to use its own static instead.
    /// </summary>
    public static float mobDamage = 1;


    [SerializeField] protected EnemyState defaultState;
    [SerializeField] protected EnemyDeathState deathState;

    public EnemyState activeState;

    [SerializeField] protected SimpleEquation healthFormula;

    protected EnemyHealthBar healthBar;
    [HideInInspector] public float movementMultiplier;

    protected float totalHealth = 1f;
    protected float health = 1f;

    protected Animator anim;
    protected BoxCollider2D box;
    protected AudioSource audioSource;

    [SerializeField] private Vector3 healthBarOffset = new Vector3(0, 1.2f, -0.1f);
    [SerializeField] private Vector2 healthBarDimensions = new Vector2(0.8f, 0.06f);

    protected EnemyState[] states;

    protected StatusEffectColorManager colorManager;
    protected SlowManager slowManager;

    /// <summary>
    /// Set while the left edge is still beyond WorldBorder.rightBorder. While it is set, damage and
    /// knockback are ignored.
    /// </summary>
    private bool immune;
    private PooledObject pool;

    /// <summary>
    /// Exits the old state before entering the new one and records the new state only afterwards,
    /// so activeState still holds the previous state during OnStateEnter.
    /// </summary>
    public void ChangeState(EnemyState state)
    {
        if (activeState != null)
        {
            activeState.OnStateExit();
        }

        state.OnStateEnter();
        activeState = state;
    }

    public EnemyHealthBar GetHealthBar()
    {
        return healthBar;
    }
    public float GetSlowPercent() {
        return movementMultiplier;
    }

    /// <summary>
    /// Adds the color and slow helper components and gives every EnemyState on the object its
    /// one-time OnEnemyAwake hook. The cached states array is reused on each enable.
    /// </summary>
    private void Awake()
    {
        colorManager = gameObject.AddComponent<StatusEffectColorManager>();
        slowManager = gameObject.AddComponent<SlowManager>();

        anim = GetComponent<Animator>();
        box = GetComponent<BoxCollider2D>();
        audioSource = GetComponent<AudioSource>();

        states = GetComponents<EnemyState>();
        foreach (EnemyState state in states)
        {
            state.OnEnemyAwake();
        }
    }

    private void Start() {
        pool = GetComponent<PooledObject>();
    }

    

    /// <summary>
    /// Up to stage 50, health is the formula evaluated at stageNo - 1. Beyond that it is multiplied
    /// by (1.75 + 0.25 * floor(m))^m, where m = (stageNo - 1) / 50. For stage 101, m = 2, so the
    /// factor is 2.25^2 = 5.0625.
    /// </summary>
    public int GetTotalHealth(int stageNo)
    {
        if (stageNo <= 50)
        {
            return (int)healthFormula.GetY(stageNo - 1);
        }
        else
        {
            float multiple = (stageNo - 1) / 50f;
            return (int)(healthFormula.GetY(stageNo - 1) * Mathf.Pow(1.75f + 0.25f * (int)multiple, multiple));
        }
    }

    /// <summary>
    /// Left edge of the collider, measured from the transform position using half the box width.
    /// box.offset is not included.
    /// </summary>
    private float GetMinPosition()
    {
        return transform.position.x - box.size.x * 0.5f;
    }

    /// <summary>
    /// Runs on every reuse from the pool. Leftover coroutines are stopped, the collider is enabled
    /// only once the left edge is left of WorldBorder.rightScreen, and health is refilled for the
    /// current stage.
    /// </summary>
    protected virtual void OnEnable()
    {
        count++;
        StopAllCoroutines();
        
        box.enabled = (GetMinPosition() < WorldBorder.rightScreen);

        totalHealth = GetTotalHealth(StageManager.GetStageNo());
        health = totalHealth;

        immune = false;
        movementMultiplier = 1;
        // States reset themselves before the default state is entered, so its OnStateEnter sees
        // fresh values.
        foreach (EnemyState state in states)
        {
            state.OnEnemyEnable();
        }

        ChangeState(defaultState);
    }

    private void Update()
    {
        // Skipped once dead, so the collider that OnDeath disabled is not re-enabled by position.
        if (!IsDead())
        {
            box.enabled = (GetMinPosition() < WorldBorder.rightScreen);
            immune = (GetMinPosition() > WorldBorder.rightBorder);
        }

        if (activeState != null)
        {
            activeState.UpdateState();
        }
    }
    public float GetTotalHealth() {
        return totalHealth; 
    }
    public float GetCurrentHealth() {
        return health; 
    }


    /// <summary>
    /// Pushes the enemy over a time that grows with distance, never past Stage.spawnOrigin.x. An
    /// enemy already right of that x is not moved. Speed starts at 4 * d^0.65 and changes at a
    /// constant rate chosen so the distance covered in time t equals d. For d = 1: t = 0.3, v0 = 4,
    /// and the rate is 2 * (1 - 1.2) / 0.09 ≈ -4.44.
    /// </summary>
    IEnumerator ApplyKnockback(Vector3 knockbackAmount, float delay)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }

        float timer = 0;

        // Vector2.one converts to (1, 1, 0), so scaling by it zeroes the z component and keeps the
        // push in the plane.
        knockbackAmount = Vector3.Scale(knockbackAmount, Vector2.one);

        if (transform.position.x > Stage.spawnOrigin.x)
        {
            yield break;
        }

        if (transform.position.x + knockbackAmount.x > Stage.spawnOrigin.x)
        {
            knockbackAmount.x = Stage.spawnOrigin.x - transform.position.x;
        }

        float totalMagnitude = knockbackAmount.magnitude;
        float time = 0.1f + totalMagnitude * 0.2f;
        Vector3 direction = knockbackAmount.normalized;

        float initialVelocity = 4f * Mathf.Pow(totalMagnitude, 0.65f);

        float deceleration = 2f * (totalMagnitude - initialVelocity * time) / (time * time);

        // The motion is integrated frame by frame, so the distance actually moved only
        // approximates totalMagnitude.
        while (timer < time)
        {
            transform.position += direction * (Time.deltaTime * initialVelocity);
            initialVelocity += deceleration * Time.deltaTime;
            timer += Time.deltaTime;
            yield return null;
        }
    }

    /// <summary>
    /// Ignored while immune. The optional delay postpones the start of the push.
    /// </summary>
    public virtual void OnProjectileKnockback(Vector3 knockbackAmount, float delay = 0)
    {
        if (immune)
        {
            return;
        }

        StartCoroutine(ApplyKnockback(knockbackAmount, delay));
    }

    public virtual void OnSpellKnockback(Vector3 knockbackAmount, float delay = 0)
    {
        if (immune)
        {
            return;
        }

        StartCoroutine(ApplyKnockback(knockbackAmount, delay));
    }

    // Temporary Effects
    public virtual void SetMovementSpeed(float percent)
    {
        // The multiplier also goes to the animator's Movespeed parameter and to the active state,
        // so animation and movement use the same value.
        movementMultiplier = percent;
        anim.SetFloat("Movespeed", percent);

        if (activeState != null)
        {
            activeState.OnEnemySetMovementSpeed(percent);
        }
    }
    public void OnSlow(SlowEffect slow)
    {
        slowManager.OnSlow(slow);
    }

    public bool IsFrozen()
    {
        return slowManager.IsFrozen();
    }

    /// <summary>
    /// Shows the effect color at once, then deals one tick every tickRate seconds for GetNumTicks
    /// ticks. Each tick deals at least 1 after the multiplier, so 0.4 * 1 becomes 1. Ticks that
    /// ApplyDamage rejects show nothing.
    /// </summary>
    IEnumerator ApplyDoT(DoTEffect dot)
    {
        OnHitEffect(dot.statusEffectColor);

        int numTicks = dot.GetNumTicks();
        float damage = Mathf.Max(1f, dot.damagePerTick * GetDamageMultiplier());

        for (int i = 0; i < numTicks; i++)
        {
            yield return new WaitForSeconds(dot.tickRate);

            if (ApplyDamage(damage))
            {
                OnHitEffect(dot.statusEffectColor);
                OnHitAudio();
                WorldCanvas.AddDamageText(GetCenterPosition(), (int)damage, dot.damageColor);
            }
        }
    }

    public void OnDoT(DoTEffect dot)
    {
        StartCoroutine(ApplyDoT(dot));
    }

    public void OnHitEffect(Color color)
    {
        colorManager.OnHitEffect(color);
    }

    public void OnFrozenEffect(float duration)
    {
        colorManager.OnFrozenEffect(duration);
    }

    public void OnSlowEffect(float duration)
    {
        colorManager.OnSlowEffect(duration);
    }

    public void OnHitAudio()
    {
        EnemyAudio.PlayOnHit();
    }

    /// <summary>
    /// The hit sound plays even when the damage is rejected. The return value tells the caller
    /// whether the hit counted.
    /// </summary>
    public bool OnProjectileHit(float damage)
    {
        OnHitAudio();
        if (ApplyDamage(damage))
        {
            OnHitEffect(StatusEffectColor.onHit);
            return true;
        }
        return false;

    }

    public virtual bool OnSpellHit(float damage)
    {
        OnHitAudio();
        if (ApplyDamage(damage))
        {
            OnHitEffect(StatusEffectColor.onHit);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Returns true only when the enemy was alive and not immune. The damage statistic counts every
    /// non-immune hit, truncated to an int, including hits on an enemy already at zero. Health is
    /// clamped at 0, and reaching 0 calls OnDeath. Otherwise the bar is created on the first
    /// surviving hit and filled to health / totalHealth, so 30 of 120 gives 0.25.
    /// </summary>
    protected bool ApplyDamage(float damage)
    {
        if (immune)
        {
            OnHitEffect(StatusEffectColor.onImmune);
            return false;
        }
   

        GameplayStatistics.damageDealt += (int)damage;

        if (health > 0)
        {
            health = Mathf.Max(health - damage, 0);

            if (health <= 0)
            {
                OnDeath();
            }
            else
            {
                if (healthBar == null)
                {
                    healthBar = WorldCanvas.AddEnemyHPBar(this, healthBarOffset, healthBarDimensions);
                }
                healthBar.SetFill(health / totalHealth);
            }
            return true;
        }
        else
        {
            return false;
        }
    }
    public virtual float GetDamageMultiplier() {
        return mobDamage;
    }

    /// <summary>
    /// The spark is placed at the base's x and at the collider's vertical centre, which is the
    /// position plus box.offset.y.
    /// </summary>
    public virtual void OnBaseHit(int damage, bool particleEffects = true)
    {
        Base.TakeDamage(damage);

        if (particleEffects)
        {
            ParticlesManager.GenerateSpark((Vector2.right * Base.xPos) + (Vector2.up * (transform.position.y + box.offset.y)));
        }
    }

    /// <summary>
    /// An inactive object also counts as dead, so pooled enemies are never treated as alive.
    /// </summary>
    public bool IsDead()
    {
        return !gameObject.activeInHierarchy || activeState == deathState;
    }

    /// <summary>
    /// Stops knockback and damage-over-time coroutines and removes the health bar. The object stays
    /// active in deathState; returning it to the pool is left to Despawn.
    /// </summary>
    protected virtual void OnDeath()
    {
        movementMultiplier = 0;
        box.enabled = false;
        StopAllCoroutines();
        ChangeState(deathState);
        if (healthBar != null)
        {
            healthBar.Destroy();
            healthBar = null;
        }
    }

    /// <summary>
    /// OnDespawn runs first, so subclasses update statistics before the object goes back to its
    /// pool. pool is looked up in Start, so Start must have run before this call.
    /// </summary>
    public void Despawn()
    {
        OnDespawn();
        pool.Destroy();
    }

    protected virtual void OnDespawn()
    {
        GameplayStatistics.mobsKilled++;
    }

    private void OnDisable()
    {
        count--;
    }

    public Vector3 GetCenterPosition()
    {
        return box.bounds.center;
    }

    /// <summary>
    /// Bottom edge of the collider in local space: its offset minus half its height.
    /// </summary>
    public Vector3 GetBottomLocalPosition()
    {
        return box.offset + (Vector2.down * (box.size.y * 0.5f));
    }

    public int GetGold(int stageNo)
    {
        return deathState.GetGold(stageNo);
    }
}
