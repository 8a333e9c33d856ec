/*
 * Keeps the most recently awakened shop button in a static Instance, and Reset fills Button from
 * the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopButton : MonoBehaviour
{
    public static ShopButton Instance;
    public Button Button;

    private void Awake()
    {
        Instance = this;
    }

    void Reset()
    {
        Button = GetComponent<Button>();
    }
}
