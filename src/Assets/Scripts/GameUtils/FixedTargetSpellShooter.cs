/*
 * Declares empty Start and Update methods and has no behaviour.
 */
using UnityEngine;

public class FixedTargetSpellShooter : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
