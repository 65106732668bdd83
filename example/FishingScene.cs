using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the scene the engine would load: every object and field the scripts read, with
/// blank placeholder art. The example and the tests start the game through it.
/// </summary>
public static class FishingScene
{
    /// <summary>The scene's objects by name, hidden ones too.</summary>
    public static readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();

    /// <summary>The scripts' statics (instances, flags) as a new process has them, restored for each new scene.</summary>
    static readonly Dictionary<FieldInfo, object> initialStatics = typeof(MoveScript).Assembly.GetTypes()
        .Where(type => typeof(MonoBehaviour).IsAssignableFrom(type))
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(field => !field.IsLiteral && !field.IsInitOnly)
        .ToDictionary(field => field, field => field.GetValue(null));

    /// <summary>
    /// Returns null for a name that was never made, rather than throwing. When two objects are made
    /// under one name, only the one made last can be found.
    /// </summary>
    public static GameObject Find(string name) => Objects.TryGetValue(name, out GameObject found) ? found : null;

    /// <summary>A new scene; progress is read from and saved to prefsFile, or kept in memory.</summary>
    public static void Build(string prefsFile = null)
    {
        // Statics such as AdsController.instance are set in Awake only while they are still null.
        // Without this restore, a second Build in the same process would keep pointing at the
        // previous scene's objects.
        foreach (KeyValuePair<FieldInfo, object> field in initialStatics)
        {
            field.Key.SetValue(null, field.Value);
        }
        // This must come before the first Make. Reset empties the engine's object list that every
        // new GameObject joins, so anything built earlier would be wiped.
        StandIn.Reset(prefsFile);
        // Without this, Find could return objects from the previous scene under names this scene
        // does not create.
        Objects.Clear();

        GameObject hook = Make("Hook", new Vector3(0, 0, -0.2130866f), null, "Hook");
        MoveScript move = hook.AddComponent<MoveScript>();
        DragScript drag = hook.AddComponent<DragScript>();
        // Make sets the parent before the position, so (0, 0.2, 0) is a world position. With the
        // hook at z -0.2130866, the bait's local offset becomes (0, 0.2, 0.2130866).
        GameObject bait = Make("Bait", new Vector3(0, 0.2f, 0), hook, "Bait");
        // BaitScript.Start replaces this with the saved "StrengthValue" when there is one, so 3
        // applies only to a player who never bought strength.
        bait.AddComponent<BaitScript>().maxCatch = 3;
        // Fish colliders have radius 0.3, so the bait and a fish touch when their centres are less
        // than 0.5 + 0.3 = 0.8 apart.
        bait.AddComponent<Collider2D>().radius = 0.5f;
        bait.AddComponent<Rigidbody2D>();
        GameObject cleaner = Make("Cleaner", new Vector3(0, 1.5f, 0), hook);
        cleaner.AddComponent<FishCleaner>();
        cleaner.AddComponent<Collider2D>().radius = 0.3f;
        move.baitDepthText = Make("BaitDepth", new Vector3(0.6f, 0, 0), hook).AddComponent<TextMesh>();
        // Alpha 0 makes the depth text start fully transparent.
        move.baitDepthText.color = new Color(1, 1, 1, 0);
        // MoveScript and DragScript share this one Line object.
        move.line = drag.line = Make("Line", new Vector3(0, 0, 0.2130866f));
        // Only the first end of the line is set here.
        move.line.AddComponent<LineRenderer>().SetPosition(0, new Vector3(-0.08f, 0.1f, 1f));
        drag.bait = bait;
        move.caughtspeed = 8f;
        move.character = Make("Character", new Vector3(0, 0.5f, 0));
        // Only these two clips exist, and each is one second long.
        move.character.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController
        {
            animationClips = new[] { new AnimationClip { name = "CharacterThrowing", length = 1f }, new AnimationClip { name = "CharacterCaught", length = 1f } }
        };
        move.fishZone = Make("Water", new Vector3(0, -125, 0));

        // The "MainCamera" tag is how Camera.main finds this object. An orthographic size of 5
        // gives a view 10 units high, and an aspect of 9/16 makes it 10 × 9/16 = 5.625 units wide.
        GameObject camera = Make("Main Camera", new Vector3(0, -2, -10), null, "MainCamera");
        Camera view = camera.AddComponent<Camera>();
        view.orthographicSize = 5f;
        view.aspect = 9f / 16f;
        camera.AddComponent<FollowScript>().hook = hook;

        // Each Fish call makes a separate asset, so "nemo" here and a "nemo" made elsewhere would
        // be different templates.
        GameObject[] normal = { Fish("nemo", 10, FishScript.FishCategory.REGULAR), Fish("crab", 15, FishScript.FishCategory.REGULAR), Fish("lobster", 20, FishScript.FishCategory.REGULAR) };
        GameObject[] rare = { Fish("yellownemo", 50, FishScript.FishCategory.RARE), Fish("mackerel", 60, FishScript.FishCategory.RARE) };
        GameObject[] shiny = { Fish("greenfish", 200, FishScript.FishCategory.SHINY) };
        FishController fishController = Make("FishController").AddComponent<FishController>();
        fishController.move = move;
        move.fishController = fishController;
        // Only public fields of FishController are seen. Any GameObject[] field is filled by its
        // name prefix: "Normal" gets the regular fish, "Rare" the rare ones, and every other name
        // the shiny array.
        foreach (FieldInfo pool in typeof(FishController).GetFields())
        {
            if (pool.FieldType == typeof(GameObject[]))
            {
                // For example, a field named RareFish gets the mackerel and yellownemo array,
                // while a field named Special would get the greenfish array.
                pool.SetValue(fishController, pool.Name.StartsWith("Normal") ? normal : pool.Name.StartsWith("Rare") ? rare : shiny);
            }
        }

        GameObject activator = Make("FishZoneActivator");
        // The bands lie 10–50, 60–100 and 130–200 metres down, with 8, 10 and 12 fish. Zone1
        // reuses the same regular templates that FishController is given.
        FishZone[] zones =
        {
            Zone("Zone1", 10, 50, 8, normal),
            Zone("Zone2", 60, 100, 10, new[] { Fish("redfish", 120, FishScript.FishCategory.RARE), Fish("shrimp", 30, FishScript.FishCategory.REGULAR) }),
            Zone("Zone3", 130, 200, 12, new[] { Fish("blueredfish", 150, FishScript.FishCategory.RARE), Fish("yellowcrab", 40, FishScript.FishCategory.REGULAR) }),
        };
        // The list is a serialized private field, filled as the engine's loader would.
        typeof(FishZoneActivator).GetField("listOfZones", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(activator.AddComponent<FishZoneActivator>(), zones);

        // The money text starts empty until a script writes the amount.
        move.money = Label("Money", null, "");
        move.ui = Make("UI");
        move.textBar = Label("TextBar", null, "Tap to cast").gameObject;
        move.niceFishing = Label("NiceFishing", null, "Nice fishing!").gameObject;
        move.totalEarnedText = Label("TotalEarnedText", null, "$0");
        move.CatchedBar = Make("CatchedBar");
        move.CatchedBar.AddComponent<Image>();
        move.CatchedBar.AddComponent<Text>();
        move.collectCatchBar = Make("CollectCatchBar");
        move.CollectMoneyText = Label("CollectMoneyText", move.collectCatchBar, "");
        // The Collect button lives under the collect bar, so it can only be found and pressed
        // while that bar is shown.
        Press(Make("Collect", default, move.collectCatchBar), move.CollectMoney);
        move.Collectx2Btn = Make("Collectx2", default, move.collectCatchBar);
        Press(move.Collectx2Btn, move.CollectMoneyX2);
        move.collectEarningBar = Make("CollectEarningBar");
        Label("EarningsText", move.collectEarningBar, "");
        Press(Make("CollectEarnings", default, move.collectEarningBar), move.CollectEarnings);
        Press(Make("CollectEarningsx2", default, move.collectEarningBar), move.CollectEarningsX2);

        ButtonScript upgrades = Make("Upgrades").AddComponent<ButtonScript>();
        upgrades.lengthPrice = 100;
        upgrades.strengthPrice = 200;
        upgrades.offlineEarnPrice = 150;
        move.lengthButton = Make("Length");
        // One object serves two roles: MoveScript holds it as a GameObject it shows and hides, and
        // ButtonScript holds its Button to toggle interactable after a purchase.
        upgrades.lengthButton = Press(move.lengthButton, upgrades.UpgradeLength);
        move.strengthButton = Make("Strength");
        upgrades.strengthButton = Press(move.strengthButton, upgrades.UpgradeStrength);
        move.earningsButton = Make("OfflineEarn");
        upgrades.offlineEarnButton = Press(move.earningsButton, upgrades.UpgradeOfflineEarn);
        move.rotatingBar = Make("RotatingBar").AddComponent<RotatingBar>();

        // These sprites only carry names, which is what Show prints for an Image.
        move.musicOn = new Sprite { name = "musicOn" };
        move.musicOff = new Sprite { name = "musicOff" };
        move.shockOn = new Sprite { name = "shockOn" };
        move.shockOff = new Sprite { name = "shockOff" };
        GameObject music = Make("Music", default, move.ui);
        // The music image starts with no sprite, unlike the shock image, which starts on shockOn.
        move.music = music.AddComponent<Image>();
        // The lambda passes the image to SetMusic at click time, so the handler always works on
        // the one Image on the Music object.
        Press(music, () => move.SetMusic(move.music));
        GameObject shock = Make("Shock", default, move.ui);
        Image shockImage = shock.AddComponent<Image>();
        shockImage.sprite = move.shockOn;
        Press(shock, () => move.SetShock(shockImage));
        move.musicAudio = Make("MusicAudio").AddComponent<AudioSource>();
        GameObject quit = Make("Quit", default, move.ui);
        // The QuitBtn is added to the same object as its button, and its Quit method is the click
        // handler.
        Press(quit, quit.AddComponent<QuitBtn>().Quit);
        IAPController iap = Make("IAPController").AddComponent<IAPController>();
        Press(Make("Options", default, move.ui), iap.OnOptionsButtonClicked);
        iap.removeAdsButton = Make("RemoveAds", default, move.ui);
        Press(iap.removeAdsButton, iap.BuyRemoveAdsProduct);
        iap.restorePuchase = Make("RestorePurchase", default, move.ui);
        Press(iap.restorePuchase, iap.RestorePurchases);
        GameObject logo = Make("Logo");
        logo.AddComponent<Image>();
        // LogoShow is given its own object as the logo to act on.
        logo.AddComponent<LogoShow>().logo = logo;

        move.fishRewardCanvas = Make("FishRewardCanvas").AddComponent<Canvas>();
        // Make still registers the template's children in Objects. Because their root is an asset
        // they never enter the scene, yet Find returns them.
        move.fishRewardPrefab = StandIn.MakeAsset("FishReward");
        Make("RewardImage", default, move.fishRewardPrefab).AddComponent<Image>();
        Label("RewardText", move.fishRewardPrefab, "");

        GameObject bubbles = Make("Bubbles", new Vector3(0, -20, 0));
        bubbles.AddComponent<ParticleSystem>();
        bubbles.AddComponent<ParticleScript>().delayTime = 1f;
        Make("OfflineEarningTimer").AddComponent<OfflineEarningTimer>();
        Make("AdsController").AddComponent<AdsController>();

        // Hidden at start, as after a collect; the zones wait for the line to reach them.
        foreach (GameObject hidden in new[] { move.collectCatchBar, move.collectEarningBar, move.niceFishing, move.totalEarnedText.gameObject, iap.removeAdsButton, iap.restorePuchase })
        {
            hidden.SetActive(false);
        }
        // A zone's Start, and so its first spawn, only runs once FishZoneActivator switches it on.
        foreach (FishZone zone in zones)
        {
            zone.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The parent is set before the position, so position is always a world position, not an offset
    /// from the parent.
    /// </summary>
    static GameObject Make(string name, Vector3 position = default, GameObject parent = null, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.parent = parent?.transform;
        made.transform.position = position;
        // A later object under the same name replaces the earlier one in the table.
        Objects[name] = made;
        return made;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        Text label = Make(name, default, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The Button is returned so callers such as the upgrade wiring can keep it.
    /// </summary>
    static Button Press(GameObject target, Action onClick)
    {
        Button button = target.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>A placeholder fish asset, as FishScript knows it by name; a shiny one has a sparkle child.</summary>
    static GameObject Fish(string fishName, int price, FishScript.FishCategory category)
    {
        // As an asset, the fish is never updated or found itself; FishZone and FishController only
        // clone it, and every clone gets the tag, script values and collider set here.
        GameObject fish = StandIn.MakeAsset(fishName);
        fish.tag = "Fish";
        FishScript script = fish.AddComponent<FishScript>();
        script.fishName = fishName;
        script.price = price;
        script.fishCategory = category;
        fish.AddComponent<SpriteRenderer>().sprite = new Sprite { name = fishName };
        fish.AddComponent<Rigidbody2D>();
        fish.AddComponent<Collider2D>().radius = 0.3f;
        if (category == FishScript.FishCategory.SHINY)
        {
            // The sparkle is made with the constructor, not Make, so it is not in Objects. Every
            // clone of a shiny fish copies it as a child.
            new GameObject("Sparkle").transform.parent = fish.transform;
        }
        return fish;
    }

    /// <summary>
    /// Only zone objects go into Objects. Their fish arrays hold templates that are cloned on
    /// spawn.
    /// </summary>
    static FishZone Zone(string name, float minDepth, float maxDepth, int count, GameObject[] fishes)
    {
        FishZone zone = Make(name).AddComponent<FishZone>();
        zone.minDepth = minDepth;
        zone.maxDepth = maxDepth;
        zone.count = count;
        zone.fishes = fishes;
        return zone;
    }
}
