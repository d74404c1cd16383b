using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using com.brirevio.ad;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in's state is global, as the engine's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests : IDisposable
{
    /// <summary>
    /// The real console writer, kept so that Dispose can put it back after each test.
    /// </summary>
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        Engine.Reset();
        // From here on, every Debug.Log and Console write lands in log, which Count searches.
        Console.SetOut(log);
    }

    public void Dispose() => Console.SetOut(console);

    // Loads a scene of the example's layout; extra adds to a level before it starts.
    static void Load(string scene, Action<GameObject> extra = null)
    {
        // Set before the load, because LoadScene raises sceneLoaded, where the host lays the scene
        // out, within the call. A null here replaces any callback left by an earlier Load.
        Scenes.extra = extra;
        Scenes.Install();
        SceneManager.LoadScene(scene);
        // One 0.02-second frame runs before the test looks at the new scene.
        Engine.Frame(0.02f);
    }

    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
    /// <summary>
    /// Relies on the GameObject's bool conversion, so a failed Find, which returns null, gives
    /// false.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name);
    /// <summary>
    /// Lists the visible panels in a fixed order, joined by commas, so one string compares the
    /// whole menu state. With no panel shown, the string is empty.
    /// </summary>
    static string Panels() => string.Join(",", new[] { "Menu", "LevelSelection", "Exit" }.Where(Shown));
    static string Scene() => SceneManager.GetActiveScene().name;
    /// <summary>
    /// Delivers a pointer press straight to the named object's handlers, with no raycast in
    /// between.
    /// </summary>
    static void Press(string button) => ExecuteEvents.Execute(GameObject.Find(button), new PointerEventData(), ExecuteEvents.pointerDownHandler);
    /// <summary>
    /// Counts regex matches in everything this test has logged so far, so patterns must escape dots
    /// and parentheses.
    /// </summary>
    int Count(string pattern) => Regex.Matches(log.ToString(), pattern).Count;

    // A press at pixel (x, 5) aims at world (x - 10, 0), and the cannon turns away from it: 6 fires
    // right, 14 left. The release fires once the cooldown has passed.
    static void Fire(float x)
    {
        Input.PressMouse(new Vector3(x, 5));
        // One frame with the button held aims the cannon before the release.
        Engine.Frame(0.02f);
        Input.ReleaseMouse();
        // Running 0.6 s after the release lets the shot go out and play through before the caller
        // checks.
        Engine.Run(0.6f);
    }

    // The Shoot button fires where the cannon points.
    static void ShootButton()
    {
        // Calls the UI's Shoot handler directly instead of pressing a button object.
        Find<SS_InGameUI>().Shoot();
        Engine.Run(0.6f);
    }

    // An explosive: its body is the first child; the blast is a trigger that Explode turns on.
    static newexplosion Barrel(GameObject root, float x, float y, float blast, bool kinematic = true)
    {
        var barrel = Scenes.Obj("Barrel", root, x, y);
        // kinematic defaults to true, so the barrel stays put unless a test gives a non-kinematic
        // barrel a velocity, which the physics step then applies.
        Scenes.Body(barrel, kinematic);
        var explosive = barrel.AddComponent<newexplosion>();
        explosive.circleColliders = Scenes.Circle(barrel, blast, true);
        // Scripts spawn copies of this object, and the tests count them by the name Blast(Clone).
        explosive.explosinefect = Scenes.Obj("Blast", root);
        // The 0.5 body circle sits on a child at the same spot. The child shares the barrel's
        // rigidbody, so the physics step never pairs it with the blast circle.
        Scenes.Circle(Scenes.Obj("Explosive", barrel, x, y), 0.5f);
        return explosive;
    }

    static GameObject Toucher(GameObject root, string name, float x, float y)
    {
        // The triggers in these tests have no rigidbody, and two bodiless colliders never pair, so
        // a Toucher supplies the body that lets a trigger see a touch on the first step.
        var g = Scenes.Obj(name, root, x, y);
        Scenes.Body(g, true);
        Scenes.Circle(g, 0.5f);
        return g;
    }

    [Fact]
    public void MainMenuPanelsQuitAndLevelSelectionRequest()
    {
        Load("MainMenu");
        var menu = Find<MainMenu>();
        Assert.Equal("Menu", Panels());
        menu.PlayButton();
        Input.PressKey(KeyCode.Escape);
        Engine.Frame(0.02f);
        Assert.Equal("LevelSelection", Panels());
        menu.LevelSelectionBackButton();
        Assert.Equal("Menu", Panels());
        menu.ExitButton();
        Assert.Equal("Exit", Panels());
        menu.ExitNo();
        Assert.Equal("Menu", Panels());
        // Escape on the main panel opens the exit prompt.
        Input.PressKey(KeyCode.Escape);
        Engine.Frame(0.02f);
        Assert.Equal("Exit", Panels());
        var quit = false;
        // quitting takes the place of the process exiting. The handler comes off at once because
        // the event is static and would otherwise stay for later tests.
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        menu.ExitYes();
        Application.quitting -= onQuit;
        Assert.True(quit);
        menu.pp();
        // pp is expected to log exactly one OpenURL line with this address.
        Assert.Equal(1, Count("OpenURL https://games.example"));

        // menuStatus 1 opens the next MainMenu load on level selection. The load after that shows
        // the main panel again, so the test expects the flag to act on one load only.
        PlayerPrefs.SetInt("menuStatus", 1);
        SceneManager.LoadScene("MainMenu");
        Engine.Frame(0.02f);
        Assert.Equal("LevelSelection", Panels());
        SceneManager.LoadScene("MainMenu");
        Engine.Frame(0.02f);
        Assert.Equal("Menu", Panels());
    }

    [Fact]
    public void LevelButtonsOpenOneByOne()
    {
        Load("MainMenu");
        Find<MainMenu>().PlayButton();
        Engine.Frame(0.02f);
        var buttons = Find<SS_Levels>().childs;
        Assert.Equal(new[] { "Level1", "Level2" }, buttons.Select(b => b.name));
        // Each level button shows its own name as the Text of its first child.
        Assert.Equal(new[] { "Level1", "Level2" }, buttons.Select(b => b.GetChild(0).GetComponent<Text>().text));
        // With no level done, Level2 carries a lock, and pressing it leaves the menu in place.
        Assert.True(Shown("Lock"));
        Press("Level2");
        Assert.Equal("MainMenu", Scene());
        Press("Level1");
        Assert.Equal("Level1", Scene());

        // Marking Level1 done unlocks Level2: the lock is gone and pressing Level2 loads it.
        PlayerPrefs.SetInt("Level1", 1);
        SceneManager.LoadScene("MainMenu");
        Find<MainMenu>().PlayButton();
        Engine.Frame(0.02f);
        Assert.False(Shown("Lock"));
        Press("Level2");
        Assert.Equal("Level2", Scene());
    }

    [Fact]
    public void EveryStickmanDownWinsTheLevel()
    {
        // On Android the ad bridge logs its native calls, so the end-of-level ad can be counted.
        Application.platform = RuntimePlatform.Android;
        // A second stickman at (8, 3) joins the level's own, which gives the count of 2.
        Load("Level2", root => Scenes.Stickman(root, 8, 3));
        var gm = Find<GameManager>();
        Assert.Equal(2, gm.StickManCount);
        Assert.Equal("5", Find<SS_InGameUI>().LaserCountText.text);
        // Every stickman is set to fall. The win panel is expected after more than 0.5 s but
        // within 1.1 s.
        foreach (var man in Object.FindObjectsOfType<EnemyCharacter>()) man.SetMoveble();
        Engine.Run(0.5f);
        Assert.False(Shown("LevelComplete"));
        Engine.Run(0.6f);
        Assert.True(Shown("LevelComplete"));
        // A win must not also raise the loss state or keep the Shoot button.
        Assert.False(Shown("GameOver") || gm.gameOverbool || Shown("Shoot"));
        // The level is recorded as done in PlayerPrefs under its scene name.
        Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
        Assert.Equal(1, Count(@"\.video\("));
    }

    [Fact]
    public void SpendingEveryShotLosesAndBlocksTheWin()
    {
        Application.platform = RuntimePlatform.Android;
        Load("Level1");
        Fire(14);
        ShootButton();
        ShootButton();
        // Three bullets are in flight: a fourth is not fired.
        ShootButton();
        Engine.Run(3);
        Assert.Equal("0", Find<SS_InGameUI>().LaserCountText.text);
        Assert.True(Shown("GameOver"));
        Assert.False(Shown("Shoot") || Shown("HUD"));
        // A stickman falling after the loss must not turn it into a win or mark the level done.
        Find<EnemyCharacter>().SetMoveble();
        Engine.Run(1.5f);
        Assert.False(Shown("LevelComplete"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level1"));
        // The ad also runs once on a loss.
        Assert.Equal(1, Count(@"\.video\("));
    }

    [Fact]
    public void PressOverShootAimsAndReleaseFiresOnce()
    {
        Load("Level1");
        Engine.Run(0.6f);
        var pc = Find<PlayerControl>();
        // Pixel (10, 1) is world (0, -4), below the cannon, which turns to fire up.
        Input.PressMouse(new Vector3(10, 1));
        Engine.Run(0.05f);
        Assert.Equal(new Vector3(0, -4, 0), Find<GameManager>().CursorPos);
        // The cannon turns away from the aim point, so aiming below it turns its right axis
        // straight up, giving a y of 1 to three decimals.
        Assert.Equal(1, pc.CannonDir.right.y, 3);
        Assert.True(pc.LazerObj.activeSelf && pc.cursor.activeSelf);
        Assert.Empty(Object.FindObjectsOfType<BulletScript>());
        Input.ReleaseMouse();
        Engine.Run(0.05f);
        var bullet = Assert.Single(Object.FindObjectsOfType<BulletScript>());
        // The bullet leaves along that axis at 60 units a second, straight up from x 0.
        Assert.Equal(60, bullet.GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.Equal(0, bullet.transform.position.x, 3);
        // At 60 units a second, 0.05 s covers at most 3 units, so the bullet is expected to lie
        // between 1 and 5 units up.
        Assert.InRange(bullet.transform.position.y, 1, 5);
        Assert.True(Find<SoundController>().ShootSound.isPlaying);
        Assert.False(pc.LazerObj.activeSelf || pc.cursor.activeSelf);
        // A second press and release within 0.3 s fires nothing, because the cooldown has not
        // passed, so one bullet remains.
        Input.PressMouse(new Vector3(10, 1));
        Engine.Frame(0.02f);
        Input.ReleaseMouse();
        Engine.Run(0.3f);
        Assert.Single(Object.FindObjectsOfType<BulletScript>());
    }

    [Fact]
    public void BulletsPressButtonsBreakBoxesAndSpendTheirShot()
    {
        GameObject box = null;
        Load("Level1", root =>
        {
            // The button at (-4, 0) and the box at (-7, 0) both lie on y 0, the line that a
            // Fire(14) shot takes to the left.
            var button = Scenes.Obj("Button", root, -4, 0);
            Scenes.Circle(button, 0.5f);
            // The button's obj is a kinematic weight that the shot is expected to set free.
            button.AddComponent<Butt>().obj = Scenes.Body(Scenes.Obj("Weight", root, -4, -8), true);
            box = Scenes.Obj("Box", root, -7, 0);
            Scenes.Circle(box, 0.5f);
        });
        var gm = Find<GameManager>();
        Fire(14);
        Assert.False(Find<Butt>().obj.isKinematic);
        Assert.False(box.activeSelf);
        Assert.True(Shown("BoxPieces(Clone)"));
        Assert.Empty(Object.FindObjectsOfType<BulletScript>());
        // The bullet that broke the box has spent its shot within Fire. After ShootButton, a
        // bullet that hits nothing leaves the count at 2 until 3.1 s and lowers it by 3.6 s.
        Assert.Equal(2, gm.currentShot);
        ShootButton();
        Engine.Run(2.5f);
        Assert.Equal(2, gm.currentShot);
        Engine.Run(0.5f);
        Assert.Equal(1, gm.currentShot);
    }

    [Fact]
    public void StickmanFallsOnceShotKilledOrFlung()
    {
        EnemyCharacter other = null;
        // A second stickman at (0, -6) stands below the cannon, away from the rightward Fire(6)
        // shot.
        Load("Level1", root => other = Scenes.Stickman(root, 0, -6));
        var gm = Find<GameManager>();
        var man = Find<EnemyCharacter>();
        Fire(6);
        Assert.Equal(1, gm.StickManCount);
        // A hit stickman is detached from its parent, and its limbs become loose bodies on layer
        // 13 with solid colliders.
        Assert.Null(man.transform.parent);
        Assert.All(man.bodypart, l => Assert.True(l.gameObject.layer == 13 && !l.isKinematic && !l.GetComponent<Collider2D>().isTrigger));
        // One limb carries one child after the hit. The killer trigger placed on the first limb
        // adds a second child but does not count the stickman down again.
        Assert.Equal(1, man.bodypart.Sum(l => l.transform.childCount));
        var killer = new GameObject("Killer");
        killer.AddComponent<KillerObj>();
        Scenes.Circle(killer, 0.3f, true);
        killer.transform.position = man.bodypart[0].transform.position;
        Engine.Frame(0.02f);
        Assert.Equal(1, gm.StickManCount);
        Assert.Equal(2, man.bodypart.Sum(l => l.transform.childCount));

        // Setting one limb's velocity alone is expected to bring the second stickman down within a
        // frame and free all its limbs.
        other.bodypart[1].velocity = new Vector2(0, -20);
        Engine.Frame(0.02f);
        Assert.Equal(0, gm.StickManCount);
        Assert.All(other.bodypart, l => Assert.False(l.isKinematic));
    }

    [Fact]
    public void ShotTinSetsOffTheTinsItLists()
    {
        newexplosion[] tins = null;
        Load("Level1", root =>
        {
            // Three barrels on x -6, 10 units apart. Only the one at y 0 is on the shot's path,
            // and blasts of radius 1 cannot reach across 10 units.
            tins = new[] { Barrel(root, -6, 0, 1), Barrel(root, -6, -10, 1), Barrel(root, -6, 10, 1) };
            // Only the shot tin lists the others, so the two others can go off only through that
            // list.
            tins[0].gameObject.AddComponent<ExplodeNearScript>().tins = new[] { tins[1].gameObject, tins[2].gameObject };
        });
        Assert.DoesNotContain(tins, t => t.CheckExplosion);
        Fire(14);
        Assert.All(tins, t => Assert.True(t.CheckExplosion));
        // Each of the three explosions spawns one blast copy.
        Assert.Equal(3, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Blast(Clone)"));
    }

    [Fact]
    public void BarrelZoneTakesItsStickmanAndBarrel()
    {
        newexplosion second = null;
        Load("Level1", root =>
        {
            // The zone, a trigger of radius 2 under this barrel at (-6, -6), covers the stickman
            // placed there. The second barrel at (-8, -6) is 2 units from it, inside 2 plus 0.5.
            var barrel = Barrel(root, -6, 0, 0.6f);
            var zone = Scenes.Obj("Zone", barrel.gameObject, -6, -6);
            Scenes.Body(zone, true);
            Scenes.Circle(zone, 2, true);
            zone.AddComponent<SS_inputExplosive>().parents = barrel.gameObject.AddComponent<SS_ParentExplosive>();
            Scenes.Stickman(root, -6, -6);
            second = Barrel(root, -8, -6, 0.6f);
        });
        var gm = Find<GameManager>();
        Assert.Equal(2, gm.StickManCount);
        Fire(14);
        // Shooting the barrel takes down the stickman in its zone and sets off the second barrel.
        Assert.Equal(1, gm.StickManCount);
        Assert.True(second.CheckExplosion);
    }

    [Fact]
    public void BomberDropsABombThatBlastsAfterItsFuse()
    {
        SS_Bomber bomber = null;
        GameObject box = null;
        Load("Level1", root =>
        {
            var hold = Scenes.Obj("Templates", root);
            // The inactive parent keeps the template bomb out of play.
            hold.SetActive(false);
            var bomb = Scenes.Obj("Bomb", hold);
            var body = Scenes.Body(bomb, false);
            var fuse = bomb.AddComponent<SS_ParentBomb>();
            // With a 1-second fuse, the blast is expected after 0.5 s but within 1.1 s of the
            // shoot flag.
            fuse.time = 1;
            var zone = Scenes.Obj("BombZone", bomb);
            Scenes.Circle(zone, 2, true);
            zone.AddComponent<SS_Bomb>().parents = fuse;
            bomber = Scenes.Obj("Bomber", root, -6, 0).AddComponent<SS_Bomber>();
            bomber.Bombs = body;
            bomber.spawnPt = Scenes.Obj("Drop", root, -6, -6).transform;
            Scenes.Stickman(root, -6, -6);
            box = Scenes.Obj("Box", root, -7, -6);
            Scenes.Circle(box, 0.5f);
        });
        var gm = Find<GameManager>();
        bomber.shoot = true;
        Engine.Run(0.5f);
        Assert.NotNull(Find<SS_ParentBomb>());
        Assert.True(gm.StickManCount == 2 && box.activeSelf);
        Engine.Run(0.6f);
        Assert.Equal(1, gm.StickManCount);
        Assert.False(box.activeSelf);
        Assert.True(Find<SoundController>().ExplosionSound.isPlaying);
        // Once the bomb has blown, none is left.
        Assert.Null(Find<SS_ParentBomb>());
    }

    [Fact]
    public void ExplosivesBlowUpOnTheGroundAndWhenTheirButtonIsShot()
    {
        newexplosion falling = null, beside = null;
        Load("Level1", root =>
        {
            // This barrel is not kinematic and falls at 5 units a second. The ground circle of
            // radius 100 centred at y -103 tops out at y -3. The 0.5 body circle touches it after
            // falling 2.5 units, at about 0.5 s, which falls between the checks at 0.3 s and 0.8
            // s.
            falling = Barrel(root, -6, 0, 3, false);
            falling.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -5);
            // From where the falling barrel blows, near (-6, -2.5), this barrel is about 2.55
            // units away and the stickman about 2.69. Both lie inside the 3-unit blast.
            beside = Barrel(root, -8.5f, -2, 1);
            Scenes.Stickman(root, -3.5f, -1.5f);
            Scenes.Circle(Scenes.Obj("Ground", root, -6, -103), 100);
        });
        var gm = Find<GameManager>();
        Engine.Run(0.3f);
        Assert.False(falling.CheckExplosion);
        Engine.Run(0.5f);
        Assert.True(falling.CheckExplosion && beside.CheckExplosion);
        Assert.False(falling.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Find<SoundController>().ExplosionSound.isPlaying && Shown("Blast(Clone)"));
        Assert.Equal(1, gm.StickManCount);

        // A second scene in the same test, loaded after a fresh reset.
        Engine.Reset();
        Load("Level1", root =>
        {
            // The button at (-5, 0) lies on the leftward shot and names only the barrel at y 8, so
            // the barrel at y -8 is expected to stay.
            beside = Barrel(root, 0, -8, 1);
            falling = Barrel(root, 0, 8, 1);
            var button = Scenes.Obj("ExpButt", root, -5, 0);
            Scenes.Circle(button, 0.5f);
            button.AddComponent<Expbutt>().explosion = falling;
        });
        Fire(14);
        Assert.True(falling.CheckExplosion);
        Assert.False(beside.CheckExplosion);
    }

    [Fact]
    public void LevelMechanismsReact()
    {
        SS_OpenDoors doors = null;
        GameObject[] powered = null;
        GameObject rod = null, laser = null, mover = null, spinner = null, effect = null;
        LineRenderer line = null;
        Load("Level1", root =>
        {
            // Each mechanism trigger gets a body on the same spot, so it reacts on the first step.
            var trigger = Scenes.Obj("DoorTrigger", root, -8, -20);
            Scenes.Circle(trigger, 1, true);
            trigger.AddComponent<DoorTriggerScript>();
            doors = trigger.AddComponent<SS_OpenDoors>();
            doors.DoorUp = Scenes.Obj("DoorUp", root);
            doors.DoorDown = Scenes.Obj("DoorDown", root);
            Toucher(root, "Ball", -8, -20).tag = "ball";

            // All four of these powered objects are expected to be inactive once the power and
            // power-off triggers are touched.
            powered = new[] { "Spark", "Current", "Pin1", "Pin2" }.Select(n => Scenes.Obj(n, root)).ToArray();
            var current = Scenes.Obj("Power", root, -4, -20);
            Scenes.Circle(current, 1, true);
            current.AddComponent<SS_ElectricCurrent>().Electriceffect = powered[0];
            Toucher(root, "Trigger", -4, -20);
            var off = Scenes.Obj("PowerOff", root, 0, -20);
            Scenes.Circle(off, 1, true);
            var power = off.AddComponent<PowerOffScript>();
            power.Electriceffect = powered[1];
            power.iron_pin1 = powered[2];
            power.iron_pin2 = powered[3];
            Toucher(root, "Laser", 0, -20);

            rod = Scenes.Obj("Rod", root, 4, -20);
            Scenes.Circle(rod, 0.5f);
            var rodMove = rod.AddComponent<RodMovementScript>();
            rodMove.startObj = Scenes.Obj("RodStart", root, 4, -20);
            rodMove.endObj = Scenes.Obj("RodEnd", root, 4, -25);
            laser = Toucher(root, "Laser", 4, -20);

            mover = Scenes.Obj("Mover", root, 0, -30);
            var move = mover.AddComponent<MoveTo>();
            move.MovePos = new Vector3(2, -30);
            move.TimeToCompleteTween = 1;
            spinner = Scenes.Obj("Spinner", root);
            spinner.AddComponent<SS_move>().RotationSpeed = new Vector3(0, 0, 90);
            line = Scenes.Obj("Line", root, 3, -30).AddComponent<LineRenderer>();
            line.gameObject.AddComponent<SS_line>();
            effect = Scenes.Obj("Effect", root);
            // The effect is still active at 0.52 s and inactive by 1.52 s.
            effect.AddComponent<SS_DeactiveOnEnable>().Timetodeactive = 1;
        });
        Engine.Run(0.5f);
        Assert.True(effect.activeSelf);
        Assert.InRange(mover.transform.position.x, 0.8f, 1.2f);
        Engine.Run(1);
        Assert.False(effect.activeSelf);
        Assert.Equal(2, mover.transform.position.x, 3);
        // 90 degrees a second over the 1.52 s of frames so far gives 136.8.
        Assert.Equal(136.8f, spinner.transform.rotation.eulerAngles.z, 1);
        Assert.True(doors.DoorUp.transform.localScale.y < 0.01f && doors.DoorDown.transform.localScale.y < 0.01f);
        Assert.DoesNotContain(powered, p => p.activeSelf);
        Assert.Equal(new Vector3(3, -30, 0), line.GetPosition(0));
        Assert.Equal(new Vector3(10, 0, 0), line.GetPosition(1));

        // The rod has moved down toward its end at y -25, past -23. A laser body placed on it is
        // expected to push it back up by more than half a unit in 0.5 s.
        var low = rod.transform.position.y;
        Assert.True(low < -23);
        laser.transform.position = rod.transform.position;
        Engine.Run(0.5f);
        Assert.True(rod.transform.position.y > low + 0.5f);

        // Putting the stickman on the origin is expected to remove the player and end the game.
        GameObject.Find("Stickman").transform.position = Vector3.zero;
        Engine.Frame(0.02f);
        Assert.False(Shown("Player"));
        Assert.True(Shown("GameOver"));
    }

    [Fact]
    public void InLevelButtonsLoadScenesAndSwitchSound()
    {
        Load("Level1");
        var ui = Find<SS_InGameUI>();
        ui.SoundOff();
        Engine.Frame(0.02f);
        // Sound switches through the global AudioListener.volume and takes effect after a frame.
        Assert.Equal(0, AudioListener.volume);
        ui.SoundOn();
        Engine.Frame(0.02f);
        Assert.Equal(1, AudioListener.volume);

        var gm = Find<GameManager>();
        ui.Restart();
        Assert.Equal("Level1", Scene());
        // Restart reloads the scene, so the old GameManager is destroyed and tests false, while a
        // new one exists.
        Assert.False(gm);
        Assert.NotNull(Find<GameManager>());
        Find<SS_InGameUI>().NextLevel();
        Assert.Equal("Level2", Scene());
        Find<SS_InGameUI>().HomeButton();
        // HomeButton is expected to open the main menu on its main panel, and Levels on its level
        // selection.
        Engine.Frame(0.02f);
        Assert.Equal("Menu", Panels());
        SceneManager.LoadScene("Level1");
        Find<SS_InGameUI>().Levels();
        Engine.Frame(0.02f);
        Assert.Equal("MainMenu", Scene());
        Assert.Equal("LevelSelection", Panels());
    }

    [Fact]
    public void AdBridgeReachesTheAdManagerOnAndroidOnly()
    {
        Application.platform = RuntimePlatform.Android;
        // On Android each bridge call is expected to log one matching ADManager line. The pause
        // events arrive through SendMessage.
        var ads = BrireVioAds.getInstance();
        ads.init();
        ads.m_setListener();
        ads.interstitialAds();
        ads.gameObject.SendMessage("OnApplicationPause", true);
        ads.gameObject.SendMessage("OnApplicationPause", false);
        foreach (var call in new[] { @"initWithUnity\(", @"setListener\(.*, SuperADSDK\)", @"Insvideo\(", @"onPause\(", @"onResume\(" })
            Assert.Equal(1, Count(@"ADManager\.getInstance\(\)\." + call));

        // On any other platform none of these calls logs a [java] line, so the count stays where
        // it was.
        Application.platform = RuntimePlatform.LinuxPlayer;
        var before = Count(@"\[java\]");
        ads.init();
        ads.setListener("SuperADSDK");
        ads.interstitialAds();
        ads.videoAds();
        Assert.Equal(before, Count(@"\[java\]"));

        Load("MainMenu");
        // The bridge object outlives a scene load, and getInstance keeps returning it.
        Assert.True(ads);
        Assert.Same(ads, BrireVioAds.getInstance());
    }

    [Fact]
    public void InputDebugLogsItsRectsWorldPoint()
    {
        Load("Level1", root =>
        {
            var rect = new GameObject("Rect", typeof(RectTransform));
            rect.transform.parent = root.transform;
            rect.transform.position = new Vector3(0, 0, 5);
            Scenes.Obj("Probe", root).AddComponent<SS_Inputsc>().myRectT = (RectTransform)rect.transform;
        });
        // True means the rect at z 5 is not behind the camera's point, whose z comes from the
        // camera alone because the screen point is 2D. The logged point carries the rect's z of 5.
        Assert.Contains("True\n(-10.00, 19.00, 5.00)", log.ToString());
    }
}
