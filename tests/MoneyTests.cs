/*
 * Drives the fishing scene's money paths: collecting a catch, collecting offline earnings, buying
 * upgrades, and the music and shock toggles. Each case builds a fresh scene with Game.Start and
 * presses buttons with Game.Click. Saved money starts at 10000. Every check reads both the live
 * BaitScript or MoveScript field and its PlayerPrefs key, so a change must keep the value in
 * memory and the saved value in step. The single and doubled buttons each run on their own fresh
 * start, so neither sees the other's payout.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MoneyTests
{
    /// <summary>
    /// Whole minutes since the Unix epoch in UTC, the unit written to "LastPlayedMinute", so
    /// subtracting 10 makes the save look ten minutes old.
    /// </summary>
    static int minutesNow => (int)(DateTime.UtcNow - DateTime.UnixEpoch).TotalMinutes;

    [Fact]
    public void CollectingPaysTheCatchOnceOrTwiceSavesItAndEnablesAffordableUpgrades()
    {
        foreach (var (button, paid) in new[] { ("Collect", 65), ("Collectx2", 130) })
        {
            MoveScript move = Game.Start();
            BaitScript bait = move.bait.GetComponent<BaitScript>();
            ButtonScript upgrades = UnityEngine.Object.FindObjectOfType<ButtonScript>();
            // The button is disabled first so the check after collecting shows that collecting
            // re-evaluates which upgrades are affordable.
            upgrades.lengthButton.interactable = false;
            bait.totalEarningSingleCatch = 65;
            // Recreates the state after a catch, with the collect bar shown and the main UI
            // hidden; the click must swap them back.
            move.collectCatchBar.SetActive(true);
            move.ui.SetActive(false);

            Game.Click(button);
            // The catch of 65 is paid once by "Collect" and doubled to 130 by "Collectx2", on top
            // of the starting 10000.
            Assert.Equal(10000 + paid, bait.earnings);
            Assert.Equal(10000 + paid, PlayerPrefs.GetInt("Money"));
            Assert.Equal(0, bait.totalEarningSingleCatch);
            Assert.False(move.collectCatchBar.activeSelf);
            Assert.True(move.ui.activeSelf);
            Assert.True(upgrades.lengthButton.interactable);
        }
    }

    [Fact]
    public void TimeAwayTimesTheOfflineRateShowsTheEarningsBarAndCollectingAddsItOnceOrTwice()
    {
        foreach (var (button, paid) in new[] { ("CollectEarnings", 20), ("CollectEarningsx2", 40) })
        {
            // Both keys are set before the first frame, so start-up reads them when it works out
            // the time-away payout.
            MoveScript move = Game.Start(() =>
            {
                PlayerPrefs.SetInt("LastPlayedMinute", minutesNow - 10);
                PlayerPrefs.SetInt("OfflineEarnValue", 2);
            });
            Assert.True(move.collectEarningBar.activeSelf);
            // Ten minutes away times an offline rate of 2 gives $20, and the x2 button pays 40.
            Assert.Equal("$20", move.collectEarningBar.GetComponentInChildren<Text>().text);

            Game.Click(button);
            Assert.Equal(10000 + paid, move.bait.GetComponent<BaitScript>().earnings);
            Assert.Equal(10000 + paid, PlayerPrefs.GetInt("Money"));
            Assert.False(move.collectEarningBar.activeSelf);
        }

        // A start without an old "LastPlayedMinute" from the callback must leave the earnings bar
        // hidden.
        Assert.False(Game.Start().collectEarningBar.activeSelf);
    }

    [Fact]
    public void UpgradesArePaidSavedAndTakeEffect_AndRefusedWhenMoneyIsShort()
    {
        MoveScript move = Game.Start();
        BaitScript bait = move.bait.GetComponent<BaitScript>();
        ButtonScript upgrades = UnityEngine.Object.FindObjectOfType<ButtonScript>();

        // Length costs 100, Strength 200 and OfflineEarn 150, so the balance drops to 9550 and the
        // label shows the saved value.
        Game.Click("Length");
        Assert.Equal(10, PlayerPrefs.GetInt("LengthValue"));
        Assert.Equal(-10, move.depth);
        Game.Click("Strength");
        Assert.Equal(4, bait.maxCatch);
        Assert.Equal(4, PlayerPrefs.GetInt("StrengthValue"));
        Game.Click("OfflineEarn");
        Assert.Equal(2, PlayerPrefs.GetInt("OfflineEarnValue"));
        Assert.Equal(10000 - 100 - 200 - 150, bait.earnings);
        Assert.Equal(bait.earnings, PlayerPrefs.GetInt("Money"));
        Assert.Equal("$ 9550", move.money.text);

        // After Length takes 100 from 250, only 150 remains. That is too little for Strength at
        // 200 but enough for OfflineEarn and another Length.
        bait.earnings = 250;
        Game.Click("Length");
        Assert.Equal(150, bait.earnings);
        Assert.True(upgrades.lengthButton.interactable);
        Assert.False(upgrades.strengthButton.interactable);
        Assert.True(upgrades.offlineEarnButton.interactable);

        // The refused purchase leaves both the money and maxCatch unchanged.
        Game.Click("Strength");
        Assert.Equal(150, bait.earnings);
        Assert.Equal(4, bait.maxCatch);

        // A saved strength level is loaded into maxCatch at start.
        Game.Start(() => PlayerPrefs.SetInt("StrengthValue", 5));
        Assert.Equal(5, MoveScript.instance.bait.GetComponent<BaitScript>().maxCatch);
    }

    [Fact]
    public void MusicAndShockToggleTheirIcons_MusicIsSavedAndRestored()
    {
        MoveScript move = Game.Start();
        Assert.True(move.musicAudio.isPlaying);
        Game.Click("Music");
        Assert.Same(move.musicOff, move.music.sprite);
        Assert.False(move.musicAudio.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("isMusic"));
        Game.Click("Shock");
        Assert.Same(move.shockOff, FishingScene.Find("Shock").GetComponent<Image>().sprite);
        Assert.False(MoveScript.isShock);

        // Music off is restored from "isMusic", while shock is back on, even though isShock is
        // static and was switched off before the restart.
        move = Game.Start(() => PlayerPrefs.SetInt("isMusic", 0));
        Assert.Same(move.musicOff, move.music.sprite);
        Assert.False(move.musicAudio.isPlaying);
        Assert.True(MoveScript.isShock);
    }
}
