/*
 * Provides two empty handlers, named for the begin and end of the genesis animation.
 */
using UnityEngine;

public class DeuteronomyRaySpellAnim : MonoBehaviour
{
    public void OnBeginGenesis()
    {
    }

    public void OnDestroyGenesis()
    {
    }
}
