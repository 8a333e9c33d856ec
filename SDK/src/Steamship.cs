/*
 * The last one to wake becomes instance; available starts as true.
 */
using UnityEngine;

public class Steamship : MonoBehaviour
{
    public static Steamship instance;
    public bool available = true;

    void Awake()
    {
        instance = this;
    }
}
