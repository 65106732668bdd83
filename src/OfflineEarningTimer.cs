using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pays for the time away: at start, the whole minutes since the last quit times the offline rate
/// ("OfflineEarnValue", 1 $ a minute when none is saved) become totalEarned, shown on
/// MoveScript's earnings bar; quitting saves the time.
/// </summary>
public class OfflineEarningTimer : MonoBehaviour
{
    public static int totalEarned;

    private const string lastPlayedKey = "LastPlayedMinute";

    void Start()
    {
        int lastPlayed = PlayerPrefs.GetInt(lastPlayedKey, 0);
        if (lastPlayed > 0)
        {
            totalEarned = (NowInMinutes() - lastPlayed) * PlayerPrefs.GetInt("OfflineEarnValue", 1);
        }

        if (totalEarned > 0)
        {
            GameObject bar = MoveScript.instance.collectEarningBar;
            bar.SetActive(true);
            bar.GetComponentInChildren<Text>().text = "$" + totalEarned;
        }
    }

    void OnApplicationQuit()
    {
        PlayerPrefs.SetInt(lastPlayedKey, NowInMinutes());
        PlayerPrefs.Save();
    }

    /// <summary>Whole minutes since 1970, which fit in a PlayerPrefs int.</summary>
    static int NowInMinutes()
    {
        return (int)(DateTime.UtcNow - DateTime.UnixEpoch).TotalMinutes;
    }
}
