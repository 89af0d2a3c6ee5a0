/*
 * A draggable spell whose per-frame update just runs the DraggableSpell update.
 */
using UnityEngine;

public class LinearSpell : DraggableSpell
{
    void Update()
    {
        base.Update();
    }
}
