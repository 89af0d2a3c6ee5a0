/*
 * Pairs an enemy's pool identifier with its battle-cry clip on a prefab.
 */
using UnityEngine;

public class EnemyContent : MonoBehaviour
{
    public EnemyPool.ID id;
    public RandomAudioClip battleCryAudio;
}
