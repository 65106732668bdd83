/*
 * These tests check the spawned fish field and the zones. The checks cover the layout of fish by
 * index band and by grade, how clearing and cleaning destroy fish and rebuild the field, the
 * switching on and refilling of zones as the line grows, how each kind of fish swims, and the
 * cleaner's random culling. Each test starts a game and, where destruction or spawning is checked,
 * steps a frame before looking at the live FishScript objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FishTests
{
    [Fact]
    public void FieldIsSpawnedByBandAndGrade_ClearFishRebuildsIt_CleanDropsDeepFish()
    {
        Game.Start();
        FishController field = FishController.instance;

        // The field always holds 501 fish, at index 0 through 500.
        Assert.Equal(501, field.Spawned.Count);
        int[] bandEnds = { 30, 40, 50, 60 };
        for (int i = 0; i < field.Spawned.Count; i++)
        {
            // The band is the number of band ends that the index passes. Each band lowers the fish
            // by 5 more, so index 45 is in band 2 with offset 20 and must lie between y -155 and y
            // -65.
            int band = bandEnds.Count(end => i > end);
            float offset = 10 + 5 * Mathf.Clamp(band, 0, 4);
            float y = field.Spawned[i].transform.position.y;
            Assert.InRange(y, i * -3f - offset - 0.01f, -i - offset + 0.01f);
        }
        int shiny = field.Spawned.Count(f => f.GetComponent<FishScript>().fishCategory == FishScript.FishCategory.SHINY);
        int rare = field.Spawned.Count(f => f.GetComponent<FishScript>().fishCategory == FishScript.FishCategory.RARE);
        // Grades are drawn at random, so only wide ranges out of the 501 fish are checked.
        Assert.InRange(shiny, 15, 50);
        Assert.InRange(rare, 70, 140);

        GameObject first = field.Spawned[0];
        // After the extra frame the old fish are gone and a full set of 501 has been spawned in
        // their place.
        field.ClearFish();
        StandIn.Frame();
        Assert.Equal(501, field.Spawned.Count);
        Assert.DoesNotContain(first, Object.FindObjectsOfType<FishScript>().Select(f => f.gameObject));

        var deep = field.Spawned.Where(f => f.transform.position.y < -100).ToList();
        // Fish below y -100 are destroyed, but the Spawned list keeps all its entries, so every
        // survivor is still in it.
        field.CleanTheUnreachedZone(-100);
        StandIn.Frame();
        var left = Object.FindObjectsOfType<FishScript>().Select(f => f.gameObject).ToList();
        Assert.NotEmpty(deep);
        Assert.DoesNotContain(left, deep.Contains);
        Assert.Contains(left, field.Spawned.Contains);
        // The destroyed fish stay listed; a later clean passes over them.
        field.CleanTheUnreachedZone(-50);
        StandIn.Frame();
        Assert.DoesNotContain(Object.FindObjectsOfType<FishScript>(), f => f.transform.position.y < -50);
    }

    [Fact]
    public void ZonesSwitchOnWithinReachOfTheLineFillTheirBandAndRespawn()
    {
        Game.Start();
        FishZone zone1 = FishingScene.Find("Zone1").GetComponent<FishZone>();
        FishZone zone2 = FishingScene.Find("Zone2").GetComponent<FishZone>();
        Assert.True(zone1.gameObject.activeSelf);
        Assert.False(zone2.gameObject.activeSelf);

        // A length of 30 brings Zone2 within reach but not Zone3. Zone2 then fills with 10 redfish
        // and shrimp between y -100 and y -60.
        MoveScript.instance.updateLength(30);
        StandIn.Frame();
        Assert.True(zone2.gameObject.activeSelf);
        Assert.False(FishingScene.Find("Zone3").activeSelf);
        var zoneFish = Object.FindObjectsOfType<FishScript>().Where(f => f.fishName == "redfish" || f.fishName == "shrimp").ToList();
        Assert.Equal(10, zoneFish.Count);
        Assert.All(zoneFish, f => Assert.InRange(f.transform.position.y, -100f, -60f));

        // A respawn replaces the zone's fish with 10 new ones that share none of the old objects.
        FishZoneActivator.instance.RespawnActiveZones();
        StandIn.Frame();
        var respawned = Object.FindObjectsOfType<FishScript>().Where(f => f.fishName == "redfish" || f.fishName == "shrimp").ToList();
        Assert.Equal(10, respawned.Count);
        Assert.Empty(respawned.Intersect(zoneFish));
    }

    [Fact]
    public void FishSwimUntilBaited_LobstersUpAndDown_ShinyLosesItsSparkle()
    {
        Game.Start();
        StandIn.Frame();
        FishScript[] fish = Object.FindObjectsOfType<FishScript>();
        FishScript nemo = fish.First(f => f.fishName == "nemo");
        FishScript lobster = fish.First(f => f.fishName == "lobster");
        FishScript shiny = fish.First(f => f.fishCategory == FishScript.FishCategory.SHINY);
        // The positions are taken after the first frame, and the shiny fish's position after it
        // has been baited for 0.5 s. From then on nemo moves only in x, the lobster only in y, and
        // the baited shiny fish keeps its x with its first child switched off.
        Vector3 nemoAt = nemo.transform.position, lobsterAt = lobster.transform.position;
        shiny.baited = true;
        StandIn.Run(0.5f);
        Vector3 shinyAt = shiny.transform.position;

        StandIn.Run(0.5f);
        Assert.NotEqual(nemoAt.x, nemo.transform.position.x);
        Assert.Equal(nemoAt.y, nemo.transform.position.y);
        Assert.NotEqual(lobsterAt.y, lobster.transform.position.y);
        Assert.Equal(lobsterAt.x, lobster.transform.position.x);
        Assert.Equal(shinyAt.x, shiny.transform.position.x);
        Assert.False(shiny.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void CleanerRemovesAboutAThirdOfTheFishItTouches_OnlyOnceTheHookReachedItsDepth()
    {
        Game.Start();
        GameObject asset = FishController.instance.Normal30[0];
        Vector3 cleaner = FishingScene.Find("Cleaner").transform.position;

        // While CanClean is false, none of the 50 fish placed on the cleaner are removed.
        Assert.False(FishCleaner.CanClean);
        var before = Enumerable.Range(0, 50).Select(_ => Object.Instantiate(asset, cleaner, Quaternion.identity)).ToList();
        StandIn.Frame();
        Assert.All(before, f => Assert.Contains(f.GetComponent<FishScript>(), Object.FindObjectsOfType<FishScript>()));

        FishCleaner.CanClean = true;
        var after = Enumerable.Range(0, 300).Select(_ => Object.Instantiate(asset, cleaner, Quaternion.identity)).ToList();
        StandIn.Frame();
        var left = Object.FindObjectsOfType<FishScript>();
        int removed = after.Count(f => !left.Contains(f.GetComponent<FishScript>()));
        // With cleaning allowed, a third of 300 would be 100. The range 60 to 120 leaves room for
        // the random draw.
        Assert.InRange(removed, 60, 120);
    }
}
