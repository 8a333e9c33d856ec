using Mimenia.SDK.Items;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bubble over a boat box: shows the item the box asks for.
/// </summary>
public class BoatBubble : MonoBehaviour
{
    public Text Label;

    public void Init(Item item)
    {
        Label.text = item.Count + " x item " + item.Id;
        Active = true;
    }

    public bool Active
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }
}

/// <summary>
/// An image with two looks: the active sprite or the inactive one.
/// </summary>
public class SpriteToggle : MonoBehaviour
{
    public Image Image;
    public Sprite ActiveSprite;
    public Sprite InactiveSprite;

    public bool Active
    {
        get { return Image.sprite == ActiveSprite; }
        set { Image.sprite = value ? ActiveSprite : InactiveSprite; }
    }
}
