using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A text that rises over the city; Init shows it.
/// </summary>
public class SoaringText : MonoBehaviour
{
    public static SoaringText instance;
    public Text Label;

    void Awake()
    {
        instance = this;
    }

    public void Init(string text)
    {
        Label.text = text;
        gameObject.SetActive(true);
    }
}
