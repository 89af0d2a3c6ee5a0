/*
 * Tracks a spell's mana cost and cooldown, and when cast it spends mana, spawns an animation
 * object from a pool, plays its audio and restarts the cooldown. SetStats replaces the inspector
 * cost and cooldown with statsheet values, and the same statsheet is handed to the SpellTrigger on
 * each spawned animation. All UseSpell overloads lead to the position and rotation variant, which
 * does nothing unless CanUseSpell passes. Start begins with the cooldown partly elapsed according
 * to cooldownReduction.
 */
using UnityEngine;
using TMPro;

public class Spell : ObjectPoolManager
{
    protected SpellStatsheet stats;

    [SerializeField] private Sprite icon;

    /// <summary>
    /// Counts up from the moment of casting, and the spell is ready once this reaches cooldown.
    /// </summary>
    private float cooldownTimer;

    [SerializeField] protected float cost = 10f;
    [SerializeField] private float cooldown = 1f;

    [SerializeField] protected GameObject spellAnimPrefab;
    private ObjectPool spellAnimPool;

    [SerializeField] protected AudioSourceComponent audioSource;

    protected float cooldownReduction = 0f;

    void Awake()
    {
        // The pool comes from the inherited CreateObjectPool and holds one prepared instance
        // before the first cast.
        spellAnimPool = CreateObjectPool(spellAnimPrefab);
        spellAnimPool.Prepare(1);
    }

    public void SetStats(SpellStatsheet stats)
    {
        this.stats = stats;

        cost = stats.GetStat("mana_cost");
        cooldown = stats.GetStat("cooldown");
    }

    public Sprite GetIcon()
    {
        return icon;
    }
    public void SetCooldownReduction(float cooldownReduction)
    {
        this.cooldownReduction = cooldownReduction;
    }
    public int GetCost()
    {
        return (int)cost;
    }
    public float GetCooldownPercentage()
    {
        // Elapsed fraction of the cooldown, e.g. timer 0.5 with cooldown 2 gives 0.25.
        return cooldownTimer / cooldown;
    }
    public float GetCooldownTimeLeft()
    {
        return cooldown - cooldownTimer;
    }
    public bool IsOnCooldown()
    {
        return cooldownTimer < cooldown;
    }
    public virtual void PutOnCooldown(float cooldownScale = 1f)
    {
        // Scale is the share of the cooldown still to wait. With cooldown 10, scale 1 sets the
        // timer to 0 for the full wait, scale 0.8 sets it to 2 for 8 seconds, and scale 0 makes
        // the spell ready.
        cooldownTimer = cooldown * (1f - cooldownScale);
    }

    public virtual void OnPointerDownHUD()
    {
        UseSpell();
    }
    public virtual void OnPointerEnterHUD() { }
    public virtual void OnPointerExitHUD() { }

    protected virtual void OnUseSpell()
    {
        GameplayStatistics.spellsCasted++;
    }
    protected void UseSpell()
    {
        // Casts at the animation prefab's own position when one is set, otherwise at this object's
        // position.
        UseSpell(spellAnimPrefab ? spellAnimPrefab.transform.position : transform.position, Quaternion.identity);
    }
    protected virtual void UseSpell(Transform transform)
    {
        UseSpell(transform.position, transform.rotation);
    }
    protected virtual void UseSpell(Vector3 position, Quaternion rotation)
    {
        if (CanUseSpell() == true)
        {
            Base.UseMana(GetCost());
            GenerateSpellAnim(position, rotation);

            if (audioSource)
            {
                audioSource.Play();
            }

            OnUseSpell();

            // A cooldownReduction of 0.2 passes scale 0.8, so the cooldown after casting is 20%
            // shorter.
            PutOnCooldown(1f - cooldownReduction);
        }
    }
    private void GenerateSpellAnim(Vector3 position, Quaternion rotation)
    {
        if (spellAnimPrefab)
        {
            PostGenerateSpellAnim(spellAnimPool.Instantiate(position, rotation));
        }
    }
    protected virtual void PostGenerateSpellAnim(GameObject spellAnim)
    {
        // The spawned object's SpellTrigger receives the statsheet, so its damage is computed from
        // the same stats as this spell.
        spellAnim.GetComponent<SpellTrigger>().SetStats(stats);
    }

    public bool CanUseSpell()
    {
        return IsOnCooldown() == false && HasEnoughMana() == true;
    }
    public bool HasEnoughMana()
    {
        return Base.CanUseMana(GetCost());
    }

    protected virtual void Start()
    {
        PutOnCooldown(1f - cooldownReduction);
    }
    protected virtual void Update()
    {
        // Once the timer passes cooldown it is clamped and stops counting, so the time left may
        // read slightly negative for a single frame.
        if (cooldownTimer > cooldown)
        {
            cooldownTimer = cooldown;
            return;
        }
        cooldownTimer += Time.deltaTime;
    }
}
