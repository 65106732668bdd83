using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the bait: while the hook rises it catches the fish it touches, up to maxCatch, and
/// keeps them and their sum until MoveScript tallies and pays them out. earnings is the money.
/// </summary>
public class BaitScript : MonoBehaviour
{
    public int catchCount;

    public int maxCatch = 3;

    public int earnings;

    public int totalEarningSingleCatch;

    public List<GameObject> Catched = new List<GameObject>();

    private MoveScript moveScp;

    void Start()
    {
        moveScp = transform.parent.GetComponent<MoveScript>();
        // The strength upgrade saves the new maxCatch; the scene's value holds until then.
        maxCatch = PlayerPrefs.GetInt("StrengthValue", maxCatch);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        FishScript fish = other.gameObject.GetComponent<FishScript>();
        if (fish != null && fish.baited == false && moveScp.HOOK_STATE == "caughting" && catchCount < maxCatch)
        {
            fish.baited = true;
            Catched.Add(fish.gameObject);
            catchCount++;
            totalEarningSingleCatch += fish.price;
            // MoveScript lets every fish hinged to the bait go once the hook surfaces.
            gameObject.AddComponent<HingeJoint2D>().connectedBody = fish.GetComponent<Rigidbody2D>();
        }
    }
}
