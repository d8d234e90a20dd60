/*
 * Loads all sprites under Resources/HeadImages on Awake and hands them out by index; an
 * out-of-range index throws.
 */
using UnityEngine;

/// <summary>The players' head images, from Resources/HeadImages.</summary>
public class HeadImage : MonoBehaviour
{
    Sprite[] sprites;

    void Awake()
    {
        sprites = Resources.LoadAll<Sprite>("HeadImages");
    }

    public int HeadImageCount => sprites.Length;

    public Sprite GetSpriteByIndex(int index)
    {
        return sprites[index];
    }
}
