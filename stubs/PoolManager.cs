// Stand-in for the PoolManager plug-in: pools of reused instances by prefab name, one pool per game
// object, found by name in PoolManager.Pools.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
    public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
}

public class SpawnPool : MonoBehaviour
{
    public string poolName;
    public List<Transform> prefabs = new List<Transform>();
    readonly List<Transform> despawned = new List<Transform>();

    void Awake()
    {
        PoolManager.Pools[poolName] = this;
    }

    // Reuses a despawned instance; a prefab the scene lacks spawns a blank placeholder of that name.
    public Transform Spawn(string prefabName)
    {
        var instance = despawned.Find(t => t.gameObject.name == prefabName);
        if (instance != null)
            despawned.Remove(instance);
        else
        {
            var prefab = prefabs.Find(p => p.gameObject.name == prefabName);
            instance = prefab != null ? Instantiate(prefab) : new GameObject(prefabName).transform;
            instance.parent = transform;
        }
        instance.gameObject.SetActive(true);
        return instance;
    }

    public void Despawn(Transform instance, float seconds)
    {
        StartCoroutine(DespawnAfter(instance, seconds));
    }

    IEnumerator DespawnAfter(Transform instance, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        instance.gameObject.SetActive(false);
        despawned.Add(instance);
    }
}
