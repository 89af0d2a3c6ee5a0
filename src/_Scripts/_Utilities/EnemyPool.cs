/*
 * Keeps one object pool and one content entry per enemy ID, built in Awake from the inspector
 * prefab list, and exposes them through static methods on the most recently awakened instance. A
 * spawn either goes through a StageWave, which receives the pool, or takes an object straight from
 * the pool at a position.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyPool : ObjectPoolManager {
    /// <summary>
    /// Offline IDs count up from 0, and online IDs start at 100, so Dragon is 101 and Null is 105.
    /// </summary>
    public enum ID {
        // Offline
        Dino, Rex, Caps, Gargoyle, Gargoyle_Projectile, Blob, Shade,

        // Online
        Caveman = 100, Dragon, Ancient, Gatekeeper, Lucifer, Null
    };

    [SerializeField]
    private AudioSource audioSource;
	[SerializeField]
	private EnemyContent[] prefab;

    private Dictionary<ID, EnemyContent> content = new Dictionary<ID, EnemyContent>();
    private Dictionary<ID, ObjectPool> pool = new Dictionary<ID, ObjectPool>();
    private static EnemyPool instance;
    private void Awake() {
        instance = this;

        for (int i = 0; i < prefab.Length; i++) {
            content.Add(prefab[i].id, prefab[i]);
            pool.Add(prefab[i].id, CreateObjectPool(prefab[i].gameObject));
        }
    }
    public static void PlayBattlecry(ID enemy) {
        instance.audioSource.PlayOneShot(instance.content[enemy].battleCryAudio.GetAudioClip());
    }
    public static ObjectPool GetPool(ID enemy) {
        return instance.pool[enemy];
    }
    public static void Instantiate(StageWave wave, ID enemy, Vector3 offset) {
        wave.Spawn(instance.pool[enemy], offset);
    }
    public static void Instantiate(StageWave wave, ID id) {
        Instantiate(wave, id, Vector3.zero);
    }
    public static GameObject Instantiate(ID id, Vector3 position) {
        return instance.pool[id].Instantiate(position, Quaternion.identity);
    }
}
