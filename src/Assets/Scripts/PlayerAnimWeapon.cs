/*
 * Spawns the assigned left-arm, right-arm and floating weapon prefabs under the given mount
 * points. Unassigned prefabs are skipped.
 */
using UnityEngine;

public class PlayerAnimWeapon : MonoBehaviour
{
    [SerializeField] GameObject lArmPrefab, rArmPrefab, floatingPrefab;
    public void Init(Transform lArm, Transform rArm, Transform floating)
    {
        if (lArmPrefab) Instantiate(lArmPrefab, lArm);
        if (rArmPrefab) Instantiate(rArmPrefab, rArm);
        if (floatingPrefab) Instantiate(floatingPrefab, floating);
    }
}
