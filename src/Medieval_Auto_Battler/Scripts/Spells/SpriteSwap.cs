/*
 * Swaps an Image among sprites by index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpriteSwap : MonoBehaviour
{
    [SerializeField] private List<Sprite> spriteList = new List<Sprite>();

    [SerializeField] private Image image;

    void Awake() 
    {
        // The Image's starting sprite becomes index 0, which shifts the inspector entries up by
        // one, and OnEnable restores it.
        spriteList.Insert(0, image.sprite);
    }

    public void Swap(int sprite)
    {
        image.sprite = spriteList[sprite];
    }

    void OnEnable()
    {
        Swap(0);
    }
}
