/*
 * Spawns gold and crate pickups at world positions and credits gold when a pickup is collected.
 * Static entry points reach the one instance stored in Awake, and do nothing when no instance
 * exists. Load should run before any drops, because it sets the gold multiplier and the crate
 * allowance for the current stage. Each drop comes from the resource's pool if one is assigned,
 * otherwise from its prefab. Collecting a pickup adds gold, refreshes the on-screen total and
 * plays the resource's sound.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GoldManager : MonoBehaviour
{
    /// <summary>
    /// These three arrays are indexed by (int)Resource and sized MAX_RESOURCE, so every resource
    /// value has one slot in each.
    /// </summary>
    [SerializeField] GameObject[] pickupPrefab = new GameObject[(int)Resource.MAX_RESOURCE];
    [SerializeField] ObjectPool[] pickupPool = new ObjectPool[(int)Resource.MAX_RESOURCE];
    [SerializeField] AudioSourceComponent[] pickupAudio = new AudioSourceComponent[(int)Resource.MAX_RESOURCE];

    [SerializeField] TextMeshProUGUI goldText;
    /// <summary>
    /// Stays 1 until Load reads the skill stat.
    /// </summary>
    float goldMultiplier = 1f;
    /// <summary>
    /// Number of crates that may still drop this stage. Load sets it and GeneratePickup counts it
    /// down.
    /// </summary>
    public static int crateDrops = 0;

    static GoldManager instance;
    void Awake()
    {
        instance = this;
    }

    public void Load()
    {
        UpdateGoldText();
        goldMultiplier = GameData.GetSkillStat(SKILL.Active_Gold_Multiplier);
        // A crate is allowed only on every fifth stage that is at or past the furthest stage
        // reached. Stage 10 with maxStage 10 gives 1; stage 10 with maxStage 12 gives 0.
        if ((GameData.resource.data.stage % 5 == 0) && (GameData.resource.data.stage >= GameData.statistic.data.maxStage))
        {
            crateDrops = 1;
        }
        else
        {
            crateDrops = 0;
        }
    }

    void GenerateResource(Vector3 position, Resource resource, int value)
    {
        ObjectPool pool = pickupPool[(int)resource];
        // A pooled instance is used when a pool is assigned; otherwise the prefab is instantiated
        // under this transform.
        GameObject obj = pool ?
            pool.Instantiate(position, Quaternion.identity) :
            Instantiate(pickupPrefab[(int)resource], position, Quaternion.identity, transform);

        // The spawned object must carry a Coin component.
        obj.GetComponent<Coin>().SetValue(value);
    }

    public void GenerateGold(Vector3 position, int goldValue)
    {
        // The cast truncates the scaled value, so 7 gold with a 1.5 multiplier gives 10.
        GenerateResource(position, Resource.GOLD, (int)(goldValue * goldMultiplier));
    }

    public void GenerateCrate(Vector3 position, int crateValue)
    {
        GenerateResource(position, Resource.CRATE, crateValue);
    }

    public static void GeneratePickup(Vector3 position, Resource resource, int value)
    {
        // Zero or negative values spawn nothing. Resources other than GOLD and CRATE match no case
        // and also spawn nothing.
        if (instance && (value > 0))
        {
            switch (resource)
            {
                case Resource.GOLD:
                    instance.GenerateGold(position, value);
                    break;
                case Resource.CRATE:
                    // The requested value is ignored: one crate of value 1 drops per allowance,
                    // and further calls are skipped once the allowance reaches 0.
                    if (crateDrops > 0)
                    {
                        instance.GenerateCrate(position, 1);
                        crateDrops--;
                    } break;
            }
        }
    }

    public void UpdateGoldText()
    {
        goldText.text = GameData.resource.data.gold.ToString();
    }

    void PickupGold(int goldValue)
    {
        GameData.resource.data.AddGold(goldValue);
        UpdateGoldText();
    }

    public static void Pickup(Resource resource, int value)
    {
        if (instance)
        {
            // Only gold is credited here; every resource still plays its sound, so each collected
            // resource needs an audio slot assigned.
            if (resource == Resource.GOLD)
            {
                instance.PickupGold(value);
            }
            instance.pickupAudio[(int)resource].Play();
        }
    }
}
