/*
 * Holds the player base's health and mana and drives its HUD, exposing them through static methods
 * that forward to the instance set in Awake. LoadStats copies the BaseStatsheet totals into
 * current health and mana and splits health into damage stages that switch Animator layers as the
 * base is hurt or healed. Update regenerates mana and eases the bars, texts and red hit overlay
 * toward the current values. Reaching zero health calls the game state's defeat handler.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Base : MonoBehaviour
{
    private static Base instance;
    
    public static float xPos = -6.0f;

    [SerializeField] private Image hitHUD;
    [SerializeField] private Image healthBar;
    [SerializeField] private TextMeshProUGUI healthText;
    [SerializeField] private Image manaBar;
    [SerializeField] private TextMeshProUGUI manaText;
    [SerializeField] private GameStateHandler gameState;

    private BaseStatsheet stats = new BaseStatsheet();

    private Color hitHUDColor = Color.red;

    private float health = 100.0f;
    private float mana = 100.0f;
    private int damageStage;
    private float healthPerStage;
    /// <summary>
    /// Last whole number written to the label, so the text is rebuilt only when the integer part
    /// changes.
    /// </summary>
    private int healthTextValue = 100;
    private int manaTextValue = 100;
    
    [SerializeField] private Animator anim;
    [SerializeField] private int damageStages = 2;
    [SerializeField] private GameObject baseDamageParticles;
    [SerializeField] private StatusEffectColorManager statusEffects;
    [SerializeField] private AudioSourceRandomClip damageAudio;

    [SerializeField] private float _border;

    private void Awake()
    {
        instance = this;
    }

    public static float border => instance._border;

    public static float GetHealth()
    {
        return instance.health;
    }

    public static float GetMana()
    {
        return instance.mana;
    }

    public static float GetTotalHealth()
    {
        return instance.stats.health;
    }

    public static float GetTotalMana()
    {
        return instance.stats.mana;
    }

    public void Load()
    {
        stats.Load();
		// The statsheet is refreshed first, so the reset picks up the new totals.
		LoadStats();
	}

    private void LoadStats() {
        health = stats.health;
        mana = stats.mana;
        damageStage = 0;
        // Example: 100 health over 2 stages gives 50 health per stage.
        healthPerStage = health / damageStages;
    }

    private void Start()
    {
        LoadStats();
    }

    private void UpdateHealthText()
    {
        if (healthTextValue != (int)health)
        {
            healthTextValue = (int)health;
            healthText.text = healthTextValue.ToString();
        }
    }

    private void UpdateManaText()
    {
        if (manaTextValue != (int)mana)
        {
            manaTextValue = (int)mana;
            manaText.text = manaTextValue.ToString();
        }
    }

    private void Update()
    {
        SelfRecoverMana(stats.manaRegen * Time.deltaTime);

        // Overlay alpha eases toward half the squared missing-health fraction, for example 0.125
        // at half health. Unscaled time keeps the HUD easing while the game is paused.
        hitHUDColor.a = Mathf.Lerp(hitHUDColor.a, Mathf.Pow((1 - GetSelfHealthPercentage()), 2) * 0.5f, Time.unscaledDeltaTime * 8.0f);
        hitHUD.color = hitHUDColor;
        healthBar.fillAmount = Mathf.Lerp(healthBar.fillAmount, GetSelfHealthPercentage(), Time.unscaledDeltaTime * 8.0f);
        healthText.color = Color.Lerp(Color.red, Color.white, GetSelfHealthPercentage());
        manaBar.fillAmount = Mathf.Lerp(manaBar.fillAmount, GetSelfManaPercentage(), Time.unscaledDeltaTime * 8.0f);
        manaText.color = Color.Lerp(Color.red, Color.white, GetSelfManaPercentage());

        UpdateHealthText();
        UpdateManaText();
    }

    private float GetSelfHealthPercentage()
    {
        return health / stats.health;
    }

    public static float GetHealthPercentage()
    {
        return instance.GetSelfHealthPercentage();
    }

    private float GetSelfManaPercentage()
    {
        return mana / stats.mana;
    }

    public static float GetManaPercentage()
    {
        return instance.GetSelfManaPercentage();
    }

    private void SelfRecoverHealth(float health)
    {
        // Zero or negative amounts are ignored, and health is capped at the statsheet total.
        if (health > 0)
        {
            this.health = Mathf.Min(this.health + health, stats.health);

            // Steps the stage back until it matches the health level. Example with 100 health and
            // 2 stages, starting at stage 2: healing to 60 gives 2 minus 1, so one step clears
            // layer 1 and lands on stage 1; healing to 100 continues down to stage 0.
            while (damageStage > damageStages - (int)(this.health / healthPerStage))
            {
                // At the last stage the layer index is one below the stage, because no layer is
                // raised past index damageStages minus 1.
                if (damageStage == damageStages)
                {
                    anim.SetLayerWeight(damageStage - 1, 0.0f);
                }
                else
                {
                    anim.SetLayerWeight(damageStage, 0.0f);
                }
                damageStage--;
            }
            if (anim)
                anim.SetLayerWeight(damageStage, 1.0f);
        }
    }

    public static void RecoverHealth(float health)
    {
        instance.SelfRecoverHealth(health);
    }

    private void SelfRecoverMana(float mana)
    {
        if (mana > 0)
        {
            this.mana = Mathf.Min(this.mana + mana, stats.mana);
        }
    }

    public static void RecoverMana(float mana)
    {
        instance.SelfRecoverMana(mana);
    }

    private bool SelfCanUseHealth(float health)
    {
        // Health needs strictly more than the cost, while mana only needs an equal amount.
        return health >= 0.0f && this.health > health;
    }

    public static bool CanUseHealth(float health)
    {
        return instance.SelfCanUseHealth(health);
    }

    private bool SelfCanUseMana(int mana)
    {
        return mana >= 0 && this.mana >= mana;
    }

    public static bool CanUseMana(int mana)
    {
        return instance.SelfCanUseMana(mana);
    }

    private bool SelfUseMana(int mana)
    {
        if (CanUseMana(mana))
        {
            this.mana -= mana;
            return true;
        }
        return false;
    }

    public static bool UseMana(int mana)
    {
        return instance.SelfUseMana(mana);
    }

    private void SelfTakeDamage(float enemyDamage)
    {
        health -= enemyDamage;

        // Particles, stage changes, the Hit trigger and damage audio all run only when an Animator
        // is assigned.
        if (anim)
        {
            // Example: with 100 health and 2 stages at stage 0, dropping below 50 moves to stage 1
            // and raises layer 1. Dropping below 0 moves to stage 2, with no layer left to raise.
            if (health < healthPerStage * (damageStages - damageStage - 1))
            {
                baseDamageParticles.SetActive(true);
                damageStage++;
                if (damageStage < damageStages)
                {
                    anim.SetLayerWeight(damageStage, 1.0f);
                }
            }
            anim.SetTrigger("Hit");
            damageAudio.Play();
        }

        if (health <= 0)
        {
            health = 0.0f;
            if (gameState)
            {
                gameState.OnDefeat();
            }
        }

        OnHitEffect();
    }

    public static void TakeDamage(float enemyDamage)
    {
        // Hits are ignored once health is zero, so defeat fires only once until health is
        // recovered.
        if (instance.health > 0)
        {
            instance.SelfTakeDamage(enemyDamage);
        }
    }

    private void OnHitEffect()
    {
        if (statusEffects)
        {
            statusEffects.OnHitEffect(StatusEffectColor.onHit);
        }
    }
}
