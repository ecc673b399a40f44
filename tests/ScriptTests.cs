using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The stand-in engine holds one scene, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    /// <summary>
    /// Receives everything written to Console during this test, including the store's Debug.Log
    /// messages, so the asserts can search it.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    /// <summary>
    /// DeleteAll is needed because PlayerPrefs lives in a file that outlives the run, so an item
    /// saved by an earlier test or run would otherwise read back as owned.
    /// </summary>
    public ScriptTests()
    {
        Engine.NewScene();
        PlayerPrefs.DeleteAll();
        Console.SetOut(log);
        Restart();
    }

    // A new start of the program: the scripts' static state and the engine's settings are back to their first values.
    static void Restart()
    {
        // Each static non-string field of Purchaser becomes 0 if it is an int and null otherwise;
        // string fields are left as they are, so the product-id fields that later tests read by
        // reflection keep their values.
        foreach (var field in typeof(Purchaser).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
            if (field.FieldType != typeof(string))
                field.SetValue(null, field.FieldType == typeof(int) ? 0 : null);
        fish_animation.hello = false;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Application.targetFrameRate = -1;
        QualitySettings.vSyncCount = 1;
        UnityPurchasing.approvePurchasesForTests = false;
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
            Engine.Frame();
    }

    static GameObject Place(float x, float y, float z, string tag = "Untagged")
    {
        var placed = new GameObject("object") { tag = tag };
        placed.transform.position = new Vector3(x, y, z);
        return placed;
    }

    /// <summary>
    /// The AudioSource is assigned before any frame runs, because the scripts' Start is only called
    /// at the first Engine.Frame.
    /// </summary>
    static Purchaser NewStore()
    {
        var store = new GameObject("store");
        var purchaser = store.AddComponent<Purchaser>();
        purchaser.audiopur = store.AddComponent<AudioSource>();
        return purchaser;
    }

    [Fact]
    public void BackgroundPingPongsBetweenTheColoursOver20Seconds()
    {
        var camera = Place(0, 0, -10);
        var view = camera.AddComponent<Camera>();
        var background = camera.AddComponent<bg_camera>();
        background.color1 = new Color(0, 0, 0);
        background.color2 = new Color(1, 1, 1);

        // 600 frames are 10 s. Going from black to white, every channel equals the blend fraction,
        // so the checks at 10, 20 and 30 s expect halfway, fully color2, and halfway back.
        Run(600);
        Assert.Equal(0.5f, view.backgroundColor.r, 2);
        Run(600);
        Assert.Equal(1f, view.backgroundColor.g, 3);
        Run(600);
        Assert.Equal(0.5f, view.backgroundColor.b, 2);
        Assert.Equal(CameraClearFlags.SolidColor, view.clearFlags);
        // Restart set these to -1 and 1, so 60 and 0 can only come from the script.
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(0, QualitySettings.vSyncCount);
    }

    [Fact]
    public void FollowCameraClosesOnItsTargetEachFrame()
    {
        var fish = Place(3, 2, 0);
        var camera = Place(0, 0, -10);
        camera.AddComponent<camFolow>().target = fish.transform;

        float gapX = 3, gapY = 2;
        for (int i = 0; i < 3; i++)
        {
            Run(1);
            // In each frame the gap to the fish at (3, 2) must shrink by at least 0.01 and still
            // stay above 0.01, so the camera eases in without reaching or passing the fish.
            Assert.InRange(3 - camera.transform.position.x, 0.01f, gapX - 0.01f);
            Assert.InRange(2 - camera.transform.position.y, 0.01f, gapY - 0.01f);
            gapX = 3 - camera.transform.position.x;
            gapY = 2 - camera.transform.position.y;
            Assert.Equal(-10f, camera.transform.position.z);
        }
    }

    [Fact]
    public void DownCameraSinksSlowerWhileTheFishSaysHello()
    {
        // The MainCamera tag makes this the Camera that Camera.main returns.
        Place(0, 0, -10, "MainCamera").AddComponent<Camera>();
        Place(0, 0, 0).AddComponent<fish_animation>();
        var camera = Place(0, 0, -10);
        camera.AddComponent<cam_down_foll>();
        // Gives the speed in units per second: the drop over one frame of 1/60 s, times 60. For
        // example, a drop of 0.8/60 gives 0.8.
        float Sink()
        {
            float y = camera.transform.position.y;
            Run(1);
            return (y - camera.transform.position.y) * 60;
        }

        Run(1);
        Assert.Equal(0.8f, Sink(), 3);
        // The tap counts in the next frame only. The fish is placed before the camera, so in that
        // frame the fish's Update flips hello before the camera's Update runs.
        Engine.Tap();
        Run(1);
        Assert.True(fish_animation.hello);
        Assert.Equal(0.5f, Sink(), 3);
        Engine.Tap();
        Run(1);
        Assert.False(fish_animation.hello);
        Assert.Equal(0.8f, Sink(), 3);
    }

    [Fact]
    public void TrailerCameraStopsAtMinus9AndTiltsUp5SecondsLater()
    {
        var camera = Place(0, 1, -9.5f);
        camera.AddComponent<cam_trailer_new>();

        // 60 frames are 1 s; by then the camera, starting from z -9.5, is expected to have stopped
        // at -9.
        Run(60);
        Assert.Equal(-9f, camera.transform.position.z);
        Run(280);
        // At 340 frames (about 5.67 s) there is no tilt yet. By 360 frames (6 s), an upward tilt
        // reads just below 360, because eulerAngles reports x in [0, 360).
        Assert.Equal(0f, camera.transform.eulerAngles.x);
        Run(20);
        Assert.InRange(camera.transform.eulerAngles.x, 350f, 359.95f);
        Assert.Equal(-9f, camera.transform.position.z);
        // It tilts once: the wait is started once, not on every frame at the stop.
        Run(600);
        // 359.9 is a net upward tilt of 0.1 degrees, ten seconds after the first tilt.
        Assert.Equal(359.9f, camera.transform.eulerAngles.x, 2);
    }

    [Fact]
    public void RisingCameraWaits5SecondsThenRises()
    {
        var camera = Place(0, 0, -10);
        camera.AddComponent<camera_trailer>();

        // 295 frames are about 4.92 s and 305 frames about 5.08 s, so the rise must begin across
        // the 5 s mark; after that each frame must add 0.1 to y.
        Run(295);
        Assert.Equal(0f, camera.transform.position.y);
        Run(10);
        float y = camera.transform.position.y;
        Assert.True(y > 0);
        Run(1);
        Assert.Equal(y + 0.1f, camera.transform.position.y, 4);
    }

    static void TapSwitches(string tag, string otherTag, Action<GameObject, Material[]> addSwitch)
    {
        // Clears the scene so that the second call within one test does not find the first call's
        // objects and switch.
        Engine.NewScene();
        var plain = new Material("plain");
        var mine = new[] { Place(0, 0, 0, tag), Place(1, 0, 0, tag) }.Select(o => o.AddComponent<Renderer>()).ToList();
        var other = Place(2, 0, 0, otherTag).AddComponent<Renderer>();
        mine.ForEach(r => r.material = plain);
        other.material = plain;
        var materials = new[] { new Material("first"), new Material("second") };
        addSwitch(Place(0, 0, 0), materials);

        Engine.Tap();
        // Input.tapped is cleared at the end of every frame, so the second frame has no tap; the
        // check therefore also shows that a frame without a tap leaves the materials as they are.
        Run(2);
        Assert.All(mine, r => Assert.Same(materials[0], r.material));
        Engine.Tap();
        Run(1);
        Assert.All(mine, r => Assert.Same(materials[1], r.material));
        Assert.Same(plain, other.material);
    }

    [Fact]
    public void TapSwitchesTheMaterialsOfItsOwnTag()
    {
        TapSwitches("boxs", "base", (o, m) => o.AddComponent<chang_ma>().materials = m);
        TapSwitches("base", "boxs", (o, m) => o.AddComponent<chang_ma1>().materials = m);
    }

    [Fact]
    public void CloudFallsAndIsHiddenOnceAtTheGround()
    {
        var cloud = Place(0, 1, 0);
        cloud.AddComponent<cloud_running>().cloud_run = cloud;

        // Falling 0.3 a frame from y 1 gives 0.1 after 3 frames. The 4th frame reaches -0.2 and
        // the cloud hides. Hidden objects get no Update, so y then stays at -0.2.
        Run(3);
        Assert.Equal(0.1f, cloud.transform.position.y, 4);
        Assert.True(cloud.activeSelf);
        Run(1);
        Assert.False(cloud.activeSelf);
        Run(5);
        Assert.Equal(-0.2f, cloud.transform.position.y, 4);
    }

    [Fact]
    public void StoreStartsOnTheFirstFrameAndReadsOwnedItemsBack()
    {
        var purchaser = NewStore();
        PlayerPrefs.SetInt(purchaser.rat_pref, 1);
        PlayerPrefs.Save();
        UnityPurchasing.approvePurchasesForTests = true;

        // Before any frame, Start has not run, so the store is expected to report that it is not
        // initialized.
        purchaser.parrot();
        Assert.Contains("Not initialized", log.ToString());
        Run(1);
        // The pref saved above must be read back as owned during the first frame. With purchases
        // approved, rat() must still not start a new purchase.
        Assert.Equal(1, Purchaser.rat_int);
        purchaser.rat();
        Assert.DoesNotContain("Purchasing product", log.ToString());
        purchaser.parrot();
        Assert.Equal(1, Purchaser.parrot_int);
    }

    [Fact]
    public void ButtonsBuyOnlyWhenTheStoreApproves()
    {
        var purchaser = NewStore();
        Run(1);

        purchaser.rat();
        Assert.Equal(0, Purchaser.rat_int);
        Assert.Contains("PaymentDeclined", log.ToString());
        UnityPurchasing.approvePurchasesForTests = true;
        purchaser.rat();
        Assert.Equal(1, Purchaser.rat_int);
        Assert.Equal(1, PlayerPrefs.GetInt(purchaser.rat_pref, 0));
        foreach (var button in new Action[] { purchaser.doublescorecoin, purchaser.revive, purchaser.thousandcoins, purchaser.bouquet })
        {
            // An AudioSource's isPlaying never resets once it is set, so each button gets a fresh
            // source; otherwise every button after the first would pass whatever it did.
            purchaser.audiopur = purchaser.gameObject.AddComponent<AudioSource>();
            button();
            Assert.True(purchaser.audiopur.isPlaying);
        }
    }

    [Fact]
    public void RestoreRunsOnlyOnApplePlatforms()
    {
        var purchaser = NewStore();
        Run(1);

        // On the default LinuxPlayer platform the store is expected to refuse. On IPhonePlayer,
        // the stub's RestoreTransactions calls back with true, which shows in the log.
        purchaser.RestorePurchases();
        Assert.Contains("Not supported on this platform", log.ToString());
        Application.platform = RuntimePlatform.IPhonePlayer;
        purchaser.RestorePurchases();
        Assert.Contains("RestorePurchases continuing: True", log.ToString());
    }

    [Fact]
    public void EachProductIdOwnsItsOwnFlagAndPref()
    {
        var purchaser = NewStore();
        var statics = typeof(Purchaser).GetFields(BindingFlags.Public | BindingFlags.Static);
        var flags = statics.Where(f => f.FieldType == typeof(int)).ToList();
        var ids = statics.Where(f => f.Name.StartsWith("char_")).ToList();
        PurchaseEventArgs Bought(string id) => new PurchaseEventArgs { purchasedProduct = new Product { definition = new ProductDefinition(id) } };

        // Each item has a static string id named char_ plus the item. The test expects an int flag
        // named item_int and an instance field item_pref that holds the item's pref key.
        Assert.Equal(24, ids.Count);
        foreach (var id in ids)
        {
            // Restart clears the flags but not PlayerPrefs, so only the current item's pref is
            // checked.
            Restart();
            string item = id.Name.Substring("char_".Length);
            Assert.Equal(PurchaseProcessingResult.Complete, purchaser.ProcessPurchase(Bought((string)id.GetValue(null))));
            Assert.Equal(new[] { item + "_int" }, flags.Where(f => (int)f.GetValue(null) == 1).Select(f => f.Name));
            Assert.Equal(1, PlayerPrefs.GetInt((string)typeof(Purchaser).GetField(item + "_pref").GetValue(purchaser), 0));
        }
        Restart();
        // An unknown id must still complete, set no flag and be logged.
        Assert.Equal(PurchaseProcessingResult.Complete, purchaser.ProcessPurchase(Bought("unknown")));
        Assert.DoesNotContain(flags, f => (int)f.GetValue(null) == 1);
        Assert.Contains("Unrecognized product", log.ToString());
    }
}
