/*
 * Spawns spark, blood and freeze effects from pools through static calls that read the single
 * instance stored in Awake, so they need Awake to have run. Each effect's Animator gets a random
 * "Clip" index.
 */
using UnityEngine;

public class ParticlesManager : MonoBehaviour
{
    static ParticlesManager instance;

    [SerializeField] int sparkClips;
    [SerializeField] ObjectPool sparkPool;
    [SerializeField] int bloodClips;
    [SerializeField] ObjectPool bloodPool;
    [SerializeField] int freezeClips;
    [SerializeField] ObjectPool freezePool;

    void Awake()
    {
        instance = this;
    }

    static GameObject GenerateParticle(ObjectPool pool, int clips, Vector3 position, Quaternion quat)
    {
        GameObject obj = pool.Instantiate(position, quat);
        // The integer Random.Range excludes its upper bound, so clips = 3 picks 0, 1 or 2.
        obj.GetComponent<Animator>().SetInteger("Clip", Random.Range(0, clips));
        return obj;
    }

    public static void GenerateSpark(Vector3 position)
    {
        // The spark is shifted one unit along negative z from the given position.
        GenerateParticle(instance.sparkPool, instance.sparkClips, position + Vector3.back, Quaternion.identity);
    }

    public static void GenerateBlood(Vector3 position, float scale = 1f)
    {
        // Blood gets a random spin about z between 0 and 359 degrees.
        GameObject obj = GenerateParticle(instance.bloodPool, instance.bloodClips, position, Quaternion.Euler(0, 0, Random.Range(0, 360)));
        // Base size is 0.1, so scale 2 gives 0.2 on each axis.
        obj.transform.localScale = Vector3.one * 0.1f * scale;
    }

    public static GameObject GenerateFreeze(Transform parent, Vector3 position, Vector3 offset)
    {
        GameObject obj = GenerateParticle(instance.freezePool, instance.freezeClips, position, Quaternion.identity);
        // The freeze effect follows the given parent at the given offset through its FosterChild
        // component.
        obj.GetComponent<FosterChild>().SetParent(parent);
        obj.GetComponent<FosterChild>().SetOffset(offset);
        return obj;
    }
}
