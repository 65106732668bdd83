/*
 * Runs the fishing hook's cycle: a throw sinks the hook to a target depth, the hook pauses, rises
 * carrying its catch, and at the surface lets the fish go, resets itself and totals the haul.
 * HOOK_STATE ties the steps together. FixedUpdate drives the descent and switches to "caughting",
 * and Update drives the rise and the return to "idle". At the surface countingFish runs
 * displayFishValue to show each fish's price, then opens the collect bar, where CollectMoney or
 * CollectMoneyX2 adds BaitScript's catch earnings to the saved money. The CollectEarnings methods
 * do the same for offline earnings, and updateLength and addLengthByRotatingBar change the target
 * depth and the active fish zones.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class MoveScript : MonoBehaviour
{

    /// <summary>
    /// Set by the first Awake that finds it empty; a later instance does not replace it.
    /// </summary>
    public static MoveScript instance;

    /// <summary>
    /// Uses the values "idle", "throwing" and "caughting". FixedUpdate moves "throwing" to
    /// "caughting", and Update moves "caughting" to "idle" once the hook is back at the surface.
    /// </summary>
    public string HOOK_STATE = "idle";

    public GameObject collectEarningBar;

    public GameObject collectCatchBar;

    public GameObject CatchedBar;

    public Text money;

    public Text CollectMoneyText;
    /// <summary>
    /// Target y for the throw, zero or below, since the surface sits at y = 0; for example a saved
    /// length of 120 gives -120.
    /// </summary>
    public float depth;

    public float speed;

    public float caughtspeed;

    /// <summary>
    /// The hook's y, refreshed every Update; FixedUpdate compares it with depth.
    /// </summary>
    public float currentHookDepth;

    public GameObject line;

    private LineRenderer linerend;

    /// <summary>
    /// timer and timeOut hold the hook at the bottom for 0.5 s before it starts rising; timeOut
    /// latches so the timer stops counting.
    /// </summary>
    private float timer;

    private bool timeOut;

    public GameObject ui;

    public float initialSpeed;

    /// <summary>
    /// Inspector value of caughtspeed, kept so the surface reset can undo the slow-down and
    /// speed-up made during the rise.
    /// </summary>
    private float initialCaught;

    public GameObject bait;

    public TextMesh baitDepthText;

    private BaitScript baitScript;

    public FishController fishController;

    public GameObject lengthButton;

    public GameObject strengthButton;

    public GameObject earningsButton;

    public GameObject textBar;

    public RotatingBar rotatingBar;

    public GameObject nemoValue, yellownemoValue, greenfishValue, lobsterValue, mackerelValue, crabValue, niceFishing;

    public Text totalEarnedText;
    public GameObject shrimpValue, yellowshrimpValue, blueredfishValue, redfishValue, yellowblueredfishValue, yellowcrabValue;

    public ParticleSystem sparks;

    public GameObject character;

    public GameObject fishZone;

    private Image fishImage;

    private Text numberText;

    private bool updateTheMoney;

    private bool showDepth;

    /// <summary>
    /// Sum of displayed fish prices for the current haul; countingFish shows it on the collect bar
    /// and then zeroes it.
    /// </summary>
    private int tempTotalEarned;

    private bool playCaughtAnim;

    /// <summary>
    /// Absolute gap between the hook and depth, recomputed each FixedUpdate and read by
    /// slowDownHook.
    /// </summary>
    private float tempHookDistanceToTarget;

    private bool isSlowDownHook;

    /// <summary>
    /// Static, so the setting is shared by every instance; SetShock flips it but does not save it
    /// to PlayerPrefs.
    /// </summary>
    public static bool isShock = true;

    private ButtonScript btnScript;

    public GameObject fishRewardPrefab;
    public Canvas fishRewardCanvas;

    public GameObject Collectx2Btn;

    /// <summary>
    /// slowingDown and alreadyWait choose the full-catch rise mode: decelerate while slowingDown is
    /// true and alreadyWait is false, otherwise accelerate. waitBeforeUp flips them, and the
    /// surface reset restores them.
    /// </summary>
    private bool slowingDown;

    private bool alreadyWait;

    private bool takeEarning;

    /// <summary>
    /// Running money figure that UpdateMoney raises by 1 and UpdateMoneyFromEarning raises by 10
    /// per call, starting from the earnings value set by the collect methods.
    /// </summary>
    private int tempEarning;

    private void Awake()
    {
        Debug.Log("move script awake");
        if (instance == null)
        {
            instance = this;
        }
    }

    public float GetThrowDepth()
    {
        return depth;
    }
    // Use this for initialization
    void Start()
    {
        // isMusic is set to the opposite of the saved flag because SetMusic toggles before
        // applying. A saved 1 becomes false here, SetMusic flips it back to true, plays the music
        // and saves 1 again.
        if (PlayerPrefs.GetInt("isMusic", 1) == 1) //if true
        {
            isMusic = false;
            SetMusic(music);
        } else {
            isMusic = true;
            SetMusic(music);
        }
        Debug.Log("move script start");

        btnScript = FindObjectOfType<ButtonScript>();

        // Requires the bait to be this object's first child.
        bait = gameObject.transform.GetChild(0).gameObject;
        linerend = line.gameObject.GetComponent<LineRenderer>();

        initialCaught = caughtspeed;

        baitScript = bait.gameObject.GetComponent<BaitScript>();

        // With no saved Money, Android starts at 10 and other platforms at 10000.
        if (Application.platform == RuntimePlatform.Android)
        {
            baitScript.earnings = PlayerPrefs.GetInt("Money", 10);
        }
        else
        {
            baitScript.earnings = PlayerPrefs.GetInt("Money", 10000);
        }
        money.text = "$ " + baitScript.earnings.ToString();

        // A missing LengthValue key reads as 0, so the hook would not descend below the surface.
        depth = -PlayerPrefs.GetInt("LengthValue");
        speed = 15f;

        initialSpeed = speed;

        slowingDown = true;

        fishImage = CatchedBar.GetComponentInChildren<Image>();

        numberText = CatchedBar.GetComponentInChildren<Text>();
        showDepth = true;

        playCaughtAnim = true;

        // Stretches the fish zone's height to the depth once the depth goes beyond 250; for
        // example a depth of -300 gives a y scale of 300.
        if (depth < -250f)
        {
            fishZone.transform.localScale = new Vector3(fishZone.transform.localScale.x, -depth, fishZone.transform.localScale.z);
        }

        FishZoneActivator.instance.ActivateZones(depth);
        Debug.Log("move script end");
    }

    /// <summary>
    /// Called every throwing step, but cuts speed only once speed has climbed back to 50 or more.
    /// For example, speed 52 at a gap of 120 drops by 25 to 27, then grows by 2 per step until it
    /// reaches 50 again. A gap of exactly 20, or above 200, falls in no band and cuts nothing.
    /// </summary>
    void slowDownHook()
    {

        // The nearer the hook is to its depth, the more speed each step cuts: 15 within 150-200,
        // 25 within 100-150, 35 within 50-100, 50 within 20-50 and 55 under 20, with 20 as the floor.
        if (isSlowDownHook == true && speed >= 50f && HOOK_STATE == "throwing")
        {
            if (tempHookDistanceToTarget > 150 && tempHookDistanceToTarget <= 200)
            {
                speed = speed - 15f;
            }

            if (tempHookDistanceToTarget > 100 && tempHookDistanceToTarget <= 150)
            {
                speed = speed - 25f;
            }

            if (tempHookDistanceToTarget > 50 && tempHookDistanceToTarget <= 100)
            {
                speed = speed - 35f;
            }

            if (tempHookDistanceToTarget > 20 && tempHookDistanceToTarget <= 50)
            {
                speed = speed - 50f;
            }

            if (tempHookDistanceToTarget < 20)
            {
                speed = speed - 55f;
            }

            if (speed < 20f)
            {
                speed = 20f;
            }
        }
    }

    void FixedUpdate()
    {
        // Computed before the state check, so the depth label can fade in on whichever pass the
        // hook first comes within 20 of the target.
        tempHookDistanceToTarget = Mathf.Abs(currentHookDepth - depth);

        if (tempHookDistanceToTarget < 20f && tempHookDistanceToTarget >= 0f && showDepth == true)
        {
            StartCoroutine(FadeTextToFullAlpha(1f, baitDepthText));
            // Cleared so the label fades once per throw; the surface reset sets it back.
            showDepth = false;
        }

        if (HOOK_STATE == "throwing")
        {
            StartCoroutine(FadeObjectToFullAlpha(0.5f));
            // Speed grows by 2 per fixed step; slowDownHook then trims it near the target.
            speed += 2f;

            // With depth at zero or below and speed always positive here, this holds on every
            // throwing step, so slowing is enabled from the start of the throw.
            if (speed >= depth * 1.5f)
            {
                isSlowDownHook = true;
            }
            slowDownHook();
            if (transform.position.y > depth)
            {
                // In FixedUpdate, Time.deltaTime gives the fixed step, so the hook moves speed
                // units per second.
                transform.Translate(Vector3.down * (speed * Time.deltaTime));
            }
            else
            {
                // Reaching or passing depth ends the descent; Update takes over from the next
                // frame.
                HOOK_STATE = "caughting";
                FishCleaner.CanClean = true;
            }
        }
    }


    void Update()
    {
        if (updateTheMoney) //if user collect fish - update the money UI text
        {
            UpdateMoney();
        }

        if (takeEarning)
        {
            UpdateMoneyFromEarning();
        }

        // Shows catches against capacity, for example "3/5".
        numberText.text = baitScript.catchCount.ToString() + "/" + baitScript.maxCatch.ToString();

        currentHookDepth = transform.position.y;
        // Abs is applied before the int cast, so y = -123.7 shows as "123m".
        baitDepthText.text = ((int)Mathf.Abs(currentHookDepth)).ToString() + "m";

        if (HOOK_STATE == "caughting")
        {
            if (timeOut == false)
            {
                timer += Time.deltaTime;
            }
            if (timer > 0.5f)
            {
                timeOut = true;
                //slow down hook when catch the fish
                if (transform.position.y < 0f && baitScript.catchCount < baitScript.maxCatch)
                {
                    transform.Translate(Vector3.up * (caughtspeed * Time.deltaTime));

                    foreach (GameObject fish in baitScript.Catched)
                    {
                        fish.transform.SetPositionAndRotation(new Vector3(bait.transform.position.x, transform.position.y - 0.1f, 0), fish.transform.rotation);
                    }
                }
                //if fish can catch is max - go up to surface
                else if (transform.position.y < 0f && baitScript.catchCount == baitScript.maxCatch)
                {
                    // Full catch: caughtspeed drops by 0.3 per frame to zero, so a caughtspeed of
                    // 6 stops after 20 frames. waitBeforeUp then switches to the branch that adds
                    // 2 per frame.
                    if (slowingDown == true && alreadyWait == false)
                    {
                        caughtspeed -= 0.3f;
                        if (caughtspeed <= 0f)
                        {
                            caughtspeed = 0f;
                            StartCoroutine(waitBeforeUp());
                        }
                        transform.Translate(Vector3.up * (caughtspeed * Time.deltaTime));
                        foreach (GameObject fish in baitScript.Catched)
                        {
                            fish.transform.SetPositionAndRotation(new Vector3(bait.transform.position.x, transform.position.y, 0), fish.transform.rotation);
                            fish.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-10000, 10000), Random.Range(-10000, 10000)));
                        }
                    }
                    else
                    {
                        caughtspeed += 2f;
                        transform.Translate(Vector3.up * (caughtspeed * Time.deltaTime));
                        foreach (GameObject fish in baitScript.Catched)
                        {
                            fish.transform.SetPositionAndRotation(new Vector3(bait.transform.position.x, transform.position.y, 0), fish.transform.rotation);
                            fish.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-10000, 10000), Random.Range(10000, 10000)));
                        }
                    }
                }
                else
                { //"surface level"

                    // At y >= 0 every bait hinge lets go of its fish, which gets heavy gravity and
                    // an upward impulse with random sideways spread so the fish fly off.
                    foreach (HingeJoint2D hinge in FindObjectsOfType<HingeJoint2D>())
                    {
                        if (hinge.gameObject.tag == "Bait" && hinge.connectedBody != null)
                        {
                            hinge.connectedBody.gravityScale = 10f;
                            hinge.connectedBody.AddForce(new Vector2(Random.Range(-500, 500), 300f), ForceMode2D.Impulse);
                            hinge.connectedBody = null;
                        }
                    }

                    // State becomes "idle" in this same frame, so this surface block and
                    // countingFish run once per throw.
                    StartCoroutine(FadeObjectToZeroAlpha(0.5f));

                    //hook already back to surface
                    HOOK_STATE = "idle";

                    //reset the values
                    speed = initialSpeed;
                    caughtspeed = initialCaught;
                    timeOut = false;
                    timer = 0f;

                    // Reloads the saved length, so any depth added by addLengthByRotatingBar lasts
                    // only one throw.
                    depth = -PlayerPrefs.GetInt("LengthValue"); //depth between max length (player)
                    isSlowDownHook = false;

                    // The hook and the line are set to opposite z offsets, and the bait sits 0.2
                    // above the hook.
                    transform.SetPositionAndRotation(new Vector3(0f, 0f, -0.2130866f), Quaternion.identity);
                    line.transform.SetPositionAndRotation(new Vector3(0f, 0f, 0.2130866f), Quaternion.identity);
                    bait.transform.SetPositionAndRotation(new Vector3(0f, 0.2f, 0f), Quaternion.identity);

                    slowingDown = true;
                    alreadyWait = false;

                    //reset the animation back
                    Animator anim = character.GetComponent<Animator>();
                    character.GetComponent<Animator>().Play("CharacterCaught");
                    if (playCaughtAnim)
                    {
                        RuntimeAnimatorController ac = anim.runtimeAnimatorController;    //Get Animator controller
                        for (int i = 0; i < ac.animationClips.Length; i++)                 //For all animations
                        {
                            if (ac.animationClips[i].name == "CharacterThrowing")        //If it has the same name as your clip
                            {
                                float animationLength = ac.animationClips[i].length;
                            }
                        }

                        playCaughtAnim = false;
                    }

                    showDepth = true;

                    // countingFish clears the catch list, so it must run after the fish above have
                    // been released.
                    StartCoroutine(countingFish());

                }
            }
        }
        // Keeps the end of the fishing line on the hook, slightly offset, every frame.
        linerend.SetPosition(1, new Vector3(transform.position.x - 0.08f, transform.position.y + 0.1f, 1f));
    }

    IEnumerator countingFish()  //end the game
    {

        textBar.SetActive(false);
        yield return new WaitForSeconds(0.1f);

        niceFishing.SetActive(true);

        money.gameObject.SetActive(true);

        // Waits until every fish value has been shown before opening the collect bar.
        yield return StartCoroutine(displayFishValue());

        yield return new WaitForSeconds(0.1f);

        collectCatchBar.SetActive(true);

        // Display only: CollectMoney credits baitScript.totalEarningSingleCatch, not this sum.
        CollectMoneyText.text = "$" + tempTotalEarned;

        tempTotalEarned = 0;
        baitScript.catchCount = 0;

        lengthButton.SetActive(true);
        strengthButton.SetActive(true);
        earningsButton.SetActive(true);

        rotatingBar.rotate = true;

        // Cleared only after displayFishValue has finished walking the list.
        baitScript.Catched.Clear();

        alreadyWait = false;

        FishZoneActivator.instance.RespawnActiveZones();

        // The x2 button appears only when ads are open and a video is flagged as available.
        if (SDKManager.Instance.IsAdOpen)
        {
            Collectx2Btn.SetActive(SDKManager.Instance.IsVideoFlag());
        }
        else
        {
            Collectx2Btn.SetActive(false);
        }

        Debug.Log("弹出结算界面");
        SDKManager.Instance.ShowBanner("0");
        SDKManager.Instance.ShowInters();
    }

    /// <summary>
    /// Hides each caught fish's sprite, then for each fish adds its price to the running total and
    /// spawns a fading popup. The popup shows the price and a suffix for RARE or SHINY fish, none
    /// for REGULAR.
    /// </summary>
    IEnumerator displayFishValue()
    {
        //temporary disable the sprite renderer
        foreach (GameObject fish in baitScript.Catched)
        {
            Color c = fish.gameObject.GetComponent<SpriteRenderer>().color;
            c.a = 0f;
            fish.gameObject.GetComponent<SpriteRenderer>().color = c;
        }

        totalEarnedText.gameObject.SetActive(true);

        totalEarnedText.text = "$0";
        foreach (GameObject fish in baitScript.Catched)
        {
            FishScript fishScript = fish.gameObject.GetComponent<FishScript>();

            tempTotalEarned += fishScript.price;

            totalEarnedText.text = "$" + tempTotalEarned.ToString();

            GameObject temp = Instantiate(fishRewardPrefab, fishRewardCanvas.transform);
            temp.GetComponentInChildren<Image>().sprite = fishScript.gameObject.GetComponent<SpriteRenderer>().sprite;
            string fishCategoryString = "";
            if (fishScript.fishCategory == FishScript.FishCategory.REGULAR) {
                fishCategoryString = "";
            } else if (fishScript.fishCategory == FishScript.FishCategory.RARE) {
                fishCategoryString = " 罕见";
            } else if (fishScript.fishCategory == FishScript.FishCategory.SHINY) {
                fishCategoryString = " 闪亮";
            }
            temp.GetComponentInChildren<Text>().text = "+ $" + fishScript.price.ToString() + fishCategoryString;
            StartCoroutine(fadeThenDeleteFishReward(0.5f, temp.GetComponentInChildren<Image>(), temp.GetComponentInChildren<Text>()));

            // Spreads the popups over about 1.5 s for a full catch; with maxCatch 5, each fish
            // waits 0.3 s.
            yield return new WaitForSeconds(1.5f / baitScript.maxCatch);

        }

    }

    /// <summary>
    /// Alpha drops by deltaTime / t each frame, so t = 0.5 fades out in half a second. Both image
    /// and text move down t units per frame. At zero alpha the image's parent, the popup root, is
    /// destroyed.
    /// </summary>
    IEnumerator fadeThenDeleteFishReward(float t, Image i, Text text)
    {
        i.color = new Color(i.color.r, i.color.g, i.color.b, 1);

        while (i.color.a > 0.0f)
        {
            i.color = new Color(i.color.r, i.color.g, i.color.b, i.color.a - (Time.deltaTime / t));
            text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a - (Time.deltaTime / t));
            i.transform.Translate(new Vector2(0, -1 * t));
            text.transform.Translate(new Vector2(0, -1 * t));

            if (i.color.a <= 0)
            {
                Destroy(i.transform.parent.gameObject);
            }

            yield return null;
        }
    }

    /// <summary>
    /// After 0.2 s the full-catch rise switches from slowing to speeding up.
    /// </summary>
    IEnumerator waitBeforeUp()
    {
        yield return new WaitForSeconds(0.2f);
        slowingDown = false;
        alreadyWait = true;
    }
    /// <summary>
    /// Fades in over t seconds, holds for 2 s, then fades out over 1 s; the fade-out always targets
    /// baitDepthText, not i.
    /// </summary>
    public IEnumerator FadeTextToFullAlpha(float t, TextMesh i)
    {
        i.color = new Color(i.color.r, i.color.g, i.color.b, 0);
        while (i.color.a < 1.0f)
        {
            i.color = new Color(i.color.r, i.color.g, i.color.b, i.color.a + (Time.deltaTime / t));
            yield return null;
        }
        yield return new WaitForSeconds(2f);
        StartCoroutine(FadeTextToZeroAlpha(1, baitDepthText));

    }

    public IEnumerator FadeTextToZeroAlpha(float t, TextMesh i)
    {
        i.color = new Color(i.color.r, i.color.g, i.color.b, 1);
        while (i.color.a > 0.0f)
        {
            i.color = new Color(i.color.r, i.color.g, i.color.b, i.color.a - (Time.deltaTime / t));
            yield return null;
        }
    }

    /// <summary>
    /// Fades the catch-bar icon and counter together; the loop stops on the icon's alpha alone.
    /// </summary>
    public IEnumerator FadeObjectToFullAlpha(float t)
    {
        fishImage.color = new Color(fishImage.color.r, fishImage.color.g, fishImage.color.b, 0);
        numberText.color = new Color(numberText.color.r, numberText.color.g, numberText.color.b, 0);

        while (fishImage.color.a < 1.0f)
        {
            fishImage.color = new Color(fishImage.color.r, fishImage.color.g, fishImage.color.b, fishImage.color.a + (Time.deltaTime / t));
            numberText.color = new Color(numberText.color.r, numberText.color.g, numberText.color.b, numberText.color.a + (Time.deltaTime / t));
            yield return null;
        }
    }

    public IEnumerator FadeObjectToZeroAlpha(float t)
    {
        fishImage.color = new Color(fishImage.color.r, fishImage.color.g, fishImage.color.b, 1);
        numberText.color = new Color(numberText.color.r, numberText.color.g, numberText.color.b, 1);

        while (fishImage.color.a > 0.0f)
        {
            fishImage.color = new Color(fishImage.color.r, fishImage.color.g, fishImage.color.b, fishImage.color.a - (Time.deltaTime / t));
            numberText.color = new Color(numberText.color.r, numberText.color.g, numberText.color.b, numberText.color.a - (Time.deltaTime / t));
            yield return null;
        }
    }

    /// <summary>
    /// Needs an Image component on obj; it first sets alpha to 1, then fades it to 0 over t
    /// seconds.
    /// </summary>
    public IEnumerator FadeObjectToZeroAlpha(GameObject obj, float t)
    {
        Image image = obj.GetComponent<Image>();
        image.color = new Color(image.color.r, image.color.g, image.color.b, 1);
        while (image.color.a > 0.0f)
        {
            image.color = new Color(image.color.r, image.color.g, image.color.b, image.color.a - (Time.deltaTime / t));
            yield return null;
        }
    }

    /// <summary>
    /// Counts up by one per frame, draining totalEarningSingleCatch until it reaches zero and
    /// clears updateTheMoney.
    /// </summary>
    void UpdateMoney() //used for update money from collect fish
    {
        if (baitScript.totalEarningSingleCatch > 0)
        {
            tempEarning += 1;
            money.text = "$ " + tempEarning.ToString();
            baitScript.totalEarningSingleCatch--;

            if (baitScript.totalEarningSingleCatch <= 0)
                updateTheMoney = false;
        }
    }

    public void CollectMoney()
    {
        // Saves before the catch is zeroed below; for example, earnings 100 and a catch of 40 save
        // 140.
        PlayerPrefs.SetInt("Money", baitScript.earnings + baitScript.totalEarningSingleCatch);
        PlayerPrefs.Save();

        tempEarning = baitScript.earnings;
        CollectMoneyText.text = baitScript.totalEarningSingleCatch.ToString();
        baitScript.earnings += baitScript.totalEarningSingleCatch;
        money.text = baitScript.earnings.ToString();
        baitScript.totalEarningSingleCatch = 0;

        niceFishing.SetActive(false);
        totalEarnedText.gameObject.SetActive(false);
        collectCatchBar.SetActive(false);

        // Only enables upgrade buttons that are now affordable; none are disabled here.
        if (baitScript.earnings >= btnScript.lengthPrice)
        {
            btnScript.lengthButton.interactable = true;
        }

        if (baitScript.earnings >= btnScript.strengthPrice)
        {
            btnScript.strengthButton.interactable = true;
        }

        if (baitScript.earnings >= btnScript.offlineEarnPrice)
        {
            btnScript.offlineEarnButton.interactable = true;
        }
        ui.SetActive(true);
    }

    public void CollectMoneyX2()
    {
        // Doubles before saving, so with earnings 100 a catch of 40 becomes 80 and saves 180.
        baitScript.totalEarningSingleCatch *= 2;

        PlayerPrefs.SetInt("Money", baitScript.earnings + baitScript.totalEarningSingleCatch);
        PlayerPrefs.Save();

        tempEarning = baitScript.earnings;
        baitScript.earnings += baitScript.totalEarningSingleCatch;
        money.text = baitScript.earnings.ToString();
        baitScript.totalEarningSingleCatch = 0;

        niceFishing.SetActive(false);
        totalEarnedText.gameObject.SetActive(false);
        collectCatchBar.SetActive(false);

        if (baitScript.earnings >= btnScript.lengthPrice)
        {
            btnScript.lengthButton.interactable = true;
        }

        if (baitScript.earnings >= btnScript.strengthPrice)
        {
            btnScript.strengthButton.interactable = true;
        }

        if (baitScript.earnings >= btnScript.offlineEarnPrice)
        {
            btnScript.offlineEarnButton.interactable = true;
        }
        ui.SetActive(true);

        Debug.Log("watch ads");
        SDKManager.Instance.ShowBanner("0");

    }


    public void CollectEarnings()
    {

        // Adds the offline amount to the save at once, and the label reads the value just saved.
        PlayerPrefs.SetInt("Money", baitScript.earnings + OfflineEarningTimer.totalEarned);
        PlayerPrefs.Save();

        tempEarning = baitScript.earnings;
        // From the next frame Update drains OfflineEarningTimer.totalEarned through
        // UpdateMoneyFromEarning.
        takeEarning = true;

        money.text = PlayerPrefs.GetInt("Money").ToString();
        niceFishing.SetActive(false);
        totalEarnedText.gameObject.SetActive(false);
        collectEarningBar.SetActive(false);

        // Runs in the same call, before any drain starts, so the full offline amount is added to
        // earnings.
        baitScript.earnings += OfflineEarningTimer.totalEarned;
        if (baitScript.earnings >= btnScript.lengthPrice)
        {
            btnScript.lengthButton.interactable = true;
        }

        if (baitScript.earnings >= btnScript.strengthPrice)
        {
            btnScript.strengthButton.interactable = true;
        }

        if (baitScript.earnings >= btnScript.offlineEarnPrice)
        {
            btnScript.offlineEarnButton.interactable = true;
        }
        ui.SetActive(true);
    }

    public void CollectEarningsX2()
    {

        // The doubled amount is both saved and drained by UpdateMoneyFromEarning.
        OfflineEarningTimer.totalEarned *= 2;

        PlayerPrefs.SetInt("Money", baitScript.earnings + OfflineEarningTimer.totalEarned);
        PlayerPrefs.Save();

        tempEarning = baitScript.earnings;
        takeEarning = true;

        money.text = PlayerPrefs.GetInt("Money").ToString();
        niceFishing.SetActive(false);
        totalEarnedText.gameObject.SetActive(false);
        collectEarningBar.SetActive(false);

        baitScript.earnings += OfflineEarningTimer.totalEarned;
        if (baitScript.earnings >= btnScript.lengthPrice)
        {
            btnScript.lengthButton.interactable = true;
        }

        if (baitScript.earnings >= btnScript.strengthPrice)
        {
            btnScript.strengthButton.interactable = true;
        }

        if (baitScript.earnings >= btnScript.offlineEarnPrice)
        {
            btnScript.offlineEarnButton.interactable = true;
        }
        ui.SetActive(true);

        Debug.Log("watch ads");
    }

    /// <summary>
    /// Sets an absolute depth from a length, then rescales the fish zone and activates zones as
    /// Start does.
    /// </summary>
    public void updateLength(int length)
    {
        depth = -length;

        if (depth < -250f)
        {
            fishZone.transform.localScale = new Vector3(fishZone.transform.localScale.x, -depth, fishZone.transform.localScale.z);
        }
        FishZoneActivator.instance.ActivateZones(depth);
    }

    /// <summary>
    /// Adds to the current depth instead of replacing it; -200 plus 50 gives -250, which is not
    /// beyond 250, so the zone is not rescaled.
    /// </summary>
    public void addLengthByRotatingBar(int length)
    {
        depth -= length;

        if (depth < -250f)
        {
            fishZone.transform.localScale = new Vector3(fishZone.transform.localScale.x, -depth, fishZone.transform.localScale.z);
        }
        Debug.Log("FUTURE REACHING DEPTH : " + depth);
        FishZoneActivator.instance.ActivateZones(depth);
    }

    /// <summary>
    /// Takes 10 per frame, so 35 drains as 25, 15, 5, -5 and stops after four frames.
    /// </summary>
    public void UpdateMoneyFromEarning()
    {
        if (OfflineEarningTimer.totalEarned > 0)
        {
            tempEarning += 10;
            OfflineEarningTimer.totalEarned -= 10;

            if (OfflineEarningTimer.totalEarned <= 0)
                takeEarning = false;
        }
    }

    bool isMusic = true;

    public void SetShock(Image image)
    {
        isShock = !isShock;
        image.sprite = isShock ? shockOn : shockOff;

    }

    /// <summary>
    /// Toggles music, swaps the icon, saves the new state and plays or stops the audio to match.
    /// </summary>
    public void SetMusic(Image image)
    {
        isMusic = !isMusic;
        image.sprite = isMusic ? musicOn : musicOff;
        //store music status
        PlayerPrefs.SetInt("isMusic", (isMusic) ? 1 : 0);
        if (isMusic) { //if on
            musicAudio.Play();
        } else {
            musicAudio.Stop();
        }

    }

    public Sprite shockOn, shockOff;
    public Sprite musicOn, musicOff;

    public Image music;

    public AudioSource musicAudio;
}
