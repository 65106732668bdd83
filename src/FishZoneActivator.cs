/*
 * Turns on fish zones as the hook descends and respawns the active ones, reached through a static
 * instance kept from the first Awake.
 */
using UnityEngine;

public class FishZoneActivator : MonoBehaviour
{
    [SerializeField]
    private FishZone[] listOfZones;
    public static FishZoneActivator instance;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void RespawnActiveZones()
    {
        foreach (FishZone zone in listOfZones)
        {
            if (zone.gameObject.activeInHierarchy)
            {
                zone.Respawn();
            }
        }
    }

    public void ActivateZones(float depth)
    {
        // Depth arrives negative; a zone turns on 30 units before its minDepth, so depth -70
        // enables minDepth 100.
        float positiveDepth = depth * -1;
        foreach (FishZone zone in listOfZones)
        {
            if (positiveDepth >= (zone.minDepth - 30))
            {
                zone.gameObject.SetActive(true);
            }
        }

    }
}
