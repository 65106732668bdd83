using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sells the three upgrades from the bait's money: a longer line (+10 m), a stronger hook (+1 fish
/// a cast) and more offline earnings (+1 $ a minute). A purchase enables each upgrade button only
/// while the money left covers its price; when money is short nothing changes.
/// </summary>
public class ButtonScript : MonoBehaviour
{
    public int lengthPrice;

    public int strengthPrice;

    public int offlineEarnPrice;

    public Button lengthButton;

    public Button strengthButton;

    public Button offlineEarnButton;

    private BaitScript baitScript;

    void Start()
    {
        baitScript = GameObject.FindWithTag("Bait").GetComponent<BaitScript>();
    }

    public void UpgradeLength()
    {
        if (Pay(lengthPrice))
        {
            int newLength = PlayerPrefs.GetInt("LengthValue") + 10;
            PlayerPrefs.SetInt("LengthValue", newLength);
            PlayerPrefs.Save();
            MoveScript.instance.updateLength(newLength);
        }
    }

    public void UpgradeStrength()
    {
        if (Pay(strengthPrice))
        {
            baitScript.maxCatch += 1;
            PlayerPrefs.SetInt("StrengthValue", baitScript.maxCatch);
            PlayerPrefs.Save();
        }
    }

    public void UpgradeOfflineEarn()
    {
        if (Pay(offlineEarnPrice))
        {
            PlayerPrefs.SetInt("OfflineEarnValue", PlayerPrefs.GetInt("OfflineEarnValue", 1) + 1);
            PlayerPrefs.Save();
        }
    }

    bool Pay(int price)
    {
        if (baitScript.earnings < price)
        {
            Debug.Log("not enough money: " + baitScript.earnings + " < " + price);
            return false;
        }

        baitScript.earnings -= price;
        PlayerPrefs.SetInt("Money", baitScript.earnings);
        MoveScript.instance.money.text = "$ " + baitScript.earnings.ToString();

        lengthButton.interactable = baitScript.earnings >= lengthPrice;
        strengthButton.interactable = baitScript.earnings >= strengthPrice;
        offlineEarnButton.interactable = baitScript.earnings >= offlineEarnPrice;
        return true;
    }
}
