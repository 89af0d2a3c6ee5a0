/*
 * Gives static access to pooled world-space popups: damage, gold and crate texts, plus enemy
 * health bars. Awake stores the single instance and adds one ObjectPool per prefab onto its layer
 * object. Both pickup pools are separate components on pickupLayer. Awake must run before any
 * static call, because each call goes through instance.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class WorldCanvas : MonoBehaviour  // Apply to world cancas object.
{
    /// <summary>
    /// Set in Awake; if several objects exist, the last one to wake wins.
    /// </summary>
    private static WorldCanvas instance;
    [SerializeField]
    private GameObject pickupLayer;
    [SerializeField]
    private GameObject goldText;
    private ObjectPool goldTextPool;
    [SerializeField]
    private GameObject crateText;
    private ObjectPool crateTextPool;
    [SerializeField]
    private GameObject damageLayer;
    [SerializeField]
    private GameObject damageText;
    private ObjectPool damageTextPool;
    [SerializeField]
    private GameObject hpLayer;
    [SerializeField]
    private GameObject enemyHPBar;
    private ObjectPool enemyHPPool;

    /// <summary>
    /// Counts spawned texts only, not health bars, and is never lowered here.
    /// </summary>
    public static int count = 0;
    /// <summary>
    /// A shared scratch value that each Add call overwrites before it spawns.
    /// </summary>
    private static Vector2 position = Vector2.zero;

    private void Awake()
    {
        instance = this;
        goldTextPool = pickupLayer.AddComponent<ObjectPool>();
        goldTextPool.SetPrefab(goldText);

        crateTextPool = pickupLayer.AddComponent<ObjectPool>();
        crateTextPool.SetPrefab(crateText);

        damageTextPool = damageLayer.AddComponent<ObjectPool>();
        damageTextPool.SetPrefab(damageText);

        enemyHPPool = hpLayer.AddComponent<ObjectPool>();
        enemyHPPool.SetPrefab(enemyHPBar);
    }

    public static void AddDamageText(Vector3 position, int damage, Color color)
    {
        WorldCanvas.position = position ;
        GameObject text = instance.damageTextPool.Instantiate(WorldCanvas.position, Quaternion.identity);
        // Values below 1 show as 1; for example, damage 0 or -3 displays "1".
        text.GetComponent<TextMeshProUGUI>().text = Mathf.Max(1, damage).ToString();
        text.GetComponent<TextMeshProUGUI>().color = color;
        // Moving the text to the end of its siblings draws it above the older texts on the same
        // layer.
        text.transform.SetAsLastSibling();
        count++;
    }

    public static void AddGoldText(Vector3 position, int gold)
    {
        WorldCanvas.position = position;
        GameObject text = instance.goldTextPool.Instantiate(WorldCanvas.position, Quaternion.identity);
        text.GetComponent<TextMeshProUGUI>().text = "+" + gold.ToString();
        text.transform.SetAsLastSibling();
        count++;
    }

    public static void AddCrateText(Vector3 position, int crate)
    {
        WorldCanvas.position = position;
        GameObject text = instance.crateTextPool.Instantiate(WorldCanvas.position, Quaternion.identity);
        text.GetComponent<TextMeshProUGUI>().text = "+" + crate.ToString();
        text.transform.SetAsLastSibling();
        count++;
    }

    public static EnemyHealthBar AddEnemyHPBar(EnemyBase enemy, Vector3 offset, Vector3 dimensions )
    {
        EnemyHealthBar bar = instance.enemyHPPool.Instantiate(enemy.transform.position, Quaternion.identity).GetComponent<EnemyHealthBar>();
        // Parenting to the enemy makes the bar follow it after the pooled spawn at the enemy's
        // position.
        bar.SetParent(enemy.transform);
        bar.SetSpecifications(offset, dimensions);

        return bar;
    }
}
