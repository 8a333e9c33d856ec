using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD's resource counter: pooled resource particles fly between a world point and the counter,
/// which counts while they fly. An item's particles come from the pool's "Resource" + id prefab.
/// </summary>
public class HUD : MonoBehaviour
{
    public static HUD instance;
    public Text Counter;
    public Transform CounterPoint;
    public float FlyTime = 1f;

    void Awake()
    {
        instance = this;
    }

    public void SetupResourceParticles(int id, Vector3 worldPoint, int from, int to)
    {
        StartCoroutine(Fly(id, worldPoint, CounterPoint.position, from, to));
    }

    public void SetupResourceParticlesToWorldPoint(int id, Vector3 worldPoint, int from, int to)
    {
        StartCoroutine(Fly(id, CounterPoint.position, worldPoint, from, to));
    }

    IEnumerator Fly(int id, Vector3 start, Vector3 end, int from, int to)
    {
        var pool = PoolManager.Pools["particles"];
        var particle = pool.Spawn("Resource" + id);
        for (float t = 0; t < FlyTime; t += Time.deltaTime)
        {
            particle.position = Vector3.Lerp(start, end, t / FlyTime);
            Counter.text = (from + (int)((to - from) * t / FlyTime)).ToString();
            yield return null;
        }
        Counter.text = to.ToString();
        pool.Despawn(particle, 0);
    }
}
