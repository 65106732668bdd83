using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A band of fish from minDepth to maxDepth metres below the surface. FishZoneActivator switches
/// it on once the line reaches it; it spawns its fish when it starts and anew on Respawn.
/// </summary>
public class FishZone : MonoBehaviour
{
    public float minDepth;

    public float maxDepth;

    public GameObject[] fishes;

    public int count;

    private List<GameObject> spawned = new List<GameObject>();

    void Start()
    {
        SpawnFish();
    }

    public void Respawn()
    {
        foreach (GameObject fish in spawned)
        {
            Destroy(fish);
        }
        spawned.Clear();
        SpawnFish();
    }

    void SpawnFish()
    {
        for (int i = 0; i < count; i++)
        {
            GameObject fish = fishes[Random.Range(0, fishes.Length)];
            // Placed as FishController places fish: x from -2 to 2, y within the band.
            spawned.Add(Instantiate(fish, new Vector3(Random.Range(-2f, 2f), Random.Range(-maxDepth, -minDepth), 0), transform.rotation));
        }
    }
}
