/*
 * These tests drive the casting cycle through the host. Each one calls Game.Start, sometimes with
 * setup code that runs first, then feeds taps and drags through StandIn and steps frames or runs
 * until a condition holds. The assertions read MoveScript's state and fields, the BaitScript on
 * its bait, the rotating bar, the UI objects and the ad banner flag. Between them they cover the
 * tap that fixes the depth, a catch that stops at maxCatch, sideways dragging while reeling, the
 * slowing of the sinking hook by distance band, and the camera following the hook.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CastTests
{
    [Fact]
    public void ATapStopsTheBarAddsItsBonusAndTheHookSinksToItsDepthAndComesBackWithTheTally()
    {
        // The length is preset to 30 before the game reads its prefs, so the expected depth below
        // can be written in terms of 30.
        MoveScript move = Game.Start(() => PlayerPrefs.SetInt("LengthValue", 30));
        RotatingBar bar = FishingScene.Find("RotatingBar").GetComponent<RotatingBar>();
        StandIn.Run(0.3f);
        // The bar turns only about z, so its quaternion has z = sin(angle/2), and 2·asin(z) gives
        // the angle back. For example, z = 0.5 gives 60 degrees.
        float angle = 2 * (float)System.Math.Asin(bar.transform.rotation.z) / Mathf.Deg2Rad;
        Assert.Equal(0f, move.baitDepthText.color.a);

        StandIn.Tap();
        StandIn.Frame();
        Assert.False(bar.rotate);
        // The tap adds 90 minus the bar's absolute angle, truncated, to the length, and the depth
        // is that sum negated. At 60 degrees this gives -30 - 30 = -60.
        Assert.Equal(-30 - (int)(90 - Mathf.Abs(angle)), move.depth);
        Assert.Equal("throwing", move.HOOK_STATE);
        Assert.False(move.ui.activeSelf);
        Assert.False(move.lengthButton.activeSelf);

        // Once the hook has sunk and switched to reeling, it is at or below the depth, the cleaner
        // is allowed to act and the depth text has faded in.
        Game.RunUntil(() => move.HOOK_STATE == "caughting");
        Assert.True(move.transform.position.y <= move.depth);
        Assert.True(FishCleaner.CanClean);
        Assert.InRange(move.baitDepthText.color.a, 0.01f, 1f);

        Game.RunUntil(() => move.HOOK_STATE == "idle");
        // On the way back the depth returns to the bare length, without the bar bonus.
        Assert.Equal(-30, move.depth);
        Game.RunUntil(() => move.collectCatchBar.activeSelf);
        Assert.Equal("$" + move.bait.GetComponent<BaitScript>().totalEarningSingleCatch, move.CollectMoneyText.text);
        Assert.Equal(move.CollectMoneyText.text, move.totalEarnedText.text);
        Assert.True(move.Collectx2Btn.activeSelf);
        Assert.True(move.lengthButton.activeSelf);
        Assert.True(bar.rotate);
        Assert.True(SDKManager.Instance.BannerShown);
    }

    [Fact]
    public void TheRisingBaitCatchesUpToMaxCatchShowsTheTallyAndLetsTheFishGo()
    {
        // The cleaner is switched off and the three zones are given a count of zero, so the
        // lobsters added below are the only fish the bait can take.
        MoveScript move = Game.Start(() =>
        {
            FishingScene.Find("Cleaner").SetActive(false);
            foreach (string zone in new[] { "Zone1", "Zone2", "Zone3" })
            {
                FishingScene.Find(zone).GetComponent<FishZone>().count = 0;
            }
        });
        BaitScript bait = move.bait.GetComponent<BaitScript>();
        // Cleaning at y 1 removes the field fish spawned below that height, which clears the water
        // for the lobsters.
        FishController.instance.CleanTheUnreachedZone(1);
        // Lobsters swim up and down, so they stay in the bait's way.
        GameObject lobster = FishController.instance.Normal30.First(f => f.GetComponent<FishScript>().fishName == "lobster");
        // This adds five copies of the lobster asset at y -8, -10, -12, -14 and -16, straight
        // under the hook.
        var lobsters = Enumerable.Range(0, 5).Select(i => Object.Instantiate(lobster, new Vector3(0, -8 - 2 * i, 0), Quaternion.identity).GetComponent<FishScript>()).ToList();
        StandIn.Tap();

        var shown = new HashSet<string>();
        var rewards = new HashSet<Text>();
        // Texts can change or vanish before the tally bar appears, so every frame collects the
        // texts seen so far.
        Game.RunUntil(() =>
        {
            shown.UnionWith(Object.FindObjectsOfType<Text>().Select(t => t.text));
            rewards.UnionWith(Object.FindObjectsOfType<Text>().Where(t => t.text.StartsWith("+ $")));
            return move.collectCatchBar.activeSelf;
        });
        // Five lobsters are in reach but the count stops at 3/3, and each catch adds 20, which
        // gives 60.
        Assert.Contains("3/3", shown);
        Assert.DoesNotContain("4/3", shown);
        Assert.Equal(3, lobsters.Count(f => f.baited));
        Assert.Equal(60, bait.totalEarningSingleCatch);
        Assert.Equal("$60", move.CollectMoneyText.text);
        Assert.Equal(new[] { "+ $20", "+ $20", "+ $20" }, rewards.Select(t => t.text));
        // The caught fish are released rather than destroyed. One hinge joint stays for each of
        // the three catches, none of them still connected, and the released lobsters fall with a
        // gravity scale of 10 while the bait's catch list and count are reset.
        var hinges = Object.FindObjectsOfType<HingeJoint2D>();
        Assert.Equal(3, hinges.Length);
        Assert.All(hinges, h => Assert.Null(h.connectedBody));
        Assert.All(lobsters.Where(f => f.baited), f => Assert.Equal(10f, f.GetComponent<Rigidbody2D>().gravityScale));
        Assert.Empty(bait.Catched);
        Assert.Equal(0, bait.catchCount);
    }

    [Fact]
    public void DraggingWhileReelingMovesTheBaitSidewaysInsideTheViewAndTheLineFollows()
    {
        MoveScript move = Game.Start();
        // A drag before the cast moves nothing. The bait only follows drags while the hook is
        // reeling.
        StandIn.Drag(5);
        StandIn.Frame();
        Assert.Equal(0f, move.bait.transform.position.x, 3);

        StandIn.Tap();
        Game.RunUntil(() => move.HOOK_STATE == "caughting");
        StandIn.Drag(5);
        StandIn.Frame();
        // A drag of 5 puts the bait at x 1, and the line's second point follows it to x 0.92.
        Assert.Equal(1f, move.bait.transform.position.x, 3);
        Assert.Equal(0.92f, FishingScene.Find("Line").GetComponent<LineRenderer>().GetPosition(1).x, 3);

        StandIn.Drag(100);
        StandIn.Frame();
        // A drag of 100 stops at 5 × 9 / 16 = 2.8125, the limit the test takes as the edge of the
        // view.
        Assert.Equal(5f * 9f / 16f, move.bait.transform.position.x, 3);

        // A full hook hangs straight under the line's first point, and stays there.
        BaitScript baitScript = move.bait.GetComponent<BaitScript>();
        baitScript.catchCount = baitScript.maxCatch;
        StandIn.Run(0.1f);
        Assert.Equal(0f, move.bait.transform.position.x, 3);
    }

    [Fact]
    public void EachDistanceBandSlowsTheSinkingHookByItsOwnAmount()
    {
        MoveScript move = Game.Start();
        // Each key is the hook's height above its target depth, and each value is how much one
        // frame takes off a speed of 100. The check is 102 minus that amount, so at 175 above the
        // depth the speed goes from 100 to 87.
        var cuts = new Dictionary<float, float> { { 175, 15 }, { 125, 25 }, { 75, 35 }, { 35, 50 }, { 10, 55 } };
        foreach (var (distance, cut) in cuts)
        {
            move.HOOK_STATE = "throwing";
            move.depth = -300;
            move.transform.position = new Vector3(0, -300 + distance, 0);
            move.currentHookDepth = -300 + distance;
            move.speed = 100;
            StandIn.Frame();
            Assert.Equal(102 - cut, move.speed);
        }
    }

    [Fact]
    public void TheCameraFollowsTheHook()
    {
        MoveScript move = Game.Start();
        Transform camera = Camera.main.transform;
        StandIn.Tap();
        StandIn.Run(1.5f);
        Assert.True(move.transform.position.y < -20);
        // After 1.5 s of sinking, the camera's y stays 2 below the hook's.
        Assert.Equal(move.transform.position.y - 2, camera.position.y, 3);
    }
}
