// The part that Unity's scene files play: on each scene load it lays out the scene's objects on the
// engine stand-in, wired as the Inspector would wire them; art is left out. The tests use it too.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly string[] BuildOrder = { "MainMenu", "Level1", "Level2" };

    // Called with a level's root before it starts, so that a test can add to the level.
    public static Action<GameObject> extra;

    public static void Install()
    {
        SceneManager.buildScenes = BuildOrder;
        SceneManager.sceneLoaded += Build;
    }

    // As a scene load does: everything is laid out and wired under an inactive root, then activated.
    static void Build(Scene scene)
    {
        var root = Obj(scene.name, null);
        root.SetActive(false);
        if (scene.buildIndex == 0) MainMenu(root);
        else Level(root);
        root.SetActive(true);
    }

    static void MainMenu(GameObject root)
    {
        var canvas = Obj("Canvas", root);
        var menu = canvas.AddComponent<MainMenu>();
        canvas.AddComponent<LevelSelection>();
        var selection = Obj("LevelSelection", canvas);
        Wire(menu, "MenuUI", Obj("Menu", canvas));
        Wire(menu, "LevelSelectionUI", selection);
        Wire(menu, "ExitUi", Obj("Exit", canvas));
        var levels = Obj("Levels", selection);
        levels.AddComponent<SS_Levels>();
        for (var i = 1; i < BuildOrder.Length; i++)
        {
            var button = Obj("Button", levels);
            Obj("Text", button).AddComponent<Text>();
            button.AddComponent<SS_ButtonScript>();
            if (i > 1) button.AddComponent<SS_LevelUnlock>().levelLock = Obj("Lock", button);
        }
    }

    static void Level(GameObject root)
    {
        var cam = Obj("Main Camera", root);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        // Screen pixel (0, 0) is world (-10, -5).
        cam.transform.position = new Vector3(-10, -5, -10);

        // Templates wait under an inactive object, as prefabs would.
        var prefabs = Obj("Prefabs", root);
        prefabs.SetActive(false);
        var gm = Obj("GameManager", root).AddComponent<GameManager>();
        gm.levelData = ScriptableObject.CreateInstance<SS_LevelData>();
        gm.levelData.bulletsc = new[] { new SS_LevelBullets { BulletesForLevel = 3 }, new SS_LevelBullets { BulletesForLevel = 5 } };
        gm.BloodEffect = Obj("Blood", prefabs);
        gm.BoxDestroyEffecrt = Obj("BoxPieces", prefabs);
        gm.bullet = Obj("Bullet", prefabs);
        gm.bullet.AddComponent<BulletScript>().msk = 1 << 8;
        Body(gm.bullet, false);
        Circle(gm.bullet, 0.2f);

        var sound = Obj("SoundController", root).AddComponent<SoundController>();
        foreach (var f in typeof(SoundController).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
            f.SetValue(sound, sound.gameObject.AddComponent<AudioSource>());

        var player = Obj("Player", root);
        Body(player, true);
        Circle(player, 0.5f);
        var pc = player.AddComponent<PlayerControl>();
        var cannon = Obj("Cannon", player);
        pc.CannonDir = cannon.transform;
        pc.HandDirections = cannon;
        pc.FirePos = Obj("FirePos", cannon, 1, 0).transform;
        pc.Cursor = Obj("Aim", player).transform;
        pc.cursor = Obj("CursorMark", pc.Cursor.gameObject);
        pc.LazerObj = Obj("LaserLine", player);
        pc.linerend = pc.LazerObj.AddComponent<LineRenderer>();
        pc.pos = new[] { pc.FirePos, pc.Cursor };
        pc.timeBetweenBirdSpawn = 0.5f;

        // The touch area covers the screen.
        var shoot = Obj("Shoot", root);
        shoot.AddComponent<BoxCollider>().size = new Vector3(20, 10, 1);
        shoot.AddComponent<SS_HUD>();

        var canvas = Obj("Canvas", root);
        var ui = canvas.AddComponent<SS_InGameUI>();
        ui.HudUI = Obj("HUD", canvas);
        ui.LaserCountText = Obj("ShotCount", ui.HudUI).AddComponent<Text>();
        ui.GameOverUi = Obj("GameOver", canvas);
        ui.GameOverUi.AddComponent<SS_GameOver>();
        ui.GameOverUi.SetActive(false);
        ui.GameCompleteUI = Obj("LevelComplete", canvas);
        ui.GameCompleteUI.AddComponent<SS_LevelComplete>();

        Stickman(root, 8, 0);
        Circle(Obj("Box", root, 10, 0), 0.5f);
        extra?.Invoke(root);
    }

    // A figure: a body that zones and the player see as "Stickman", and two limbs on the stickmen's layer 8.
    public static EnemyCharacter Stickman(GameObject parent, float x, float y)
    {
        var man = Obj("Stickman", parent, x, y);
        Circle(man, 1);
        var enemy = man.AddComponent<EnemyCharacter>();
        enemy.bodypart = new[] { Limb(man, "EnemyHead", 0.6f), Limb(man, "EnemyBody", -0.4f) };
        return enemy;
    }

    static Rigidbody2D Limb(GameObject man, string name, float y)
    {
        var limb = Obj(name, man, man.transform.position.x, man.transform.position.y + y);
        limb.layer = 8;
        Circle(limb, 0.4f, true);
        return Body(limb, true);
    }

    public static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0)
    {
        var g = new GameObject(name);
        if (parent) g.transform.parent = parent.transform;
        g.transform.position = new Vector3(x, y);
        return g;
    }

    public static CircleCollider2D Circle(GameObject g, float radius, bool trigger = false)
    {
        var c = g.AddComponent<CircleCollider2D>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    public static Rigidbody2D Body(GameObject g, bool kinematic)
    {
        var body = g.AddComponent<Rigidbody2D>();
        body.isKinematic = kinematic;
        return body;
    }

    // Sets a private [SerializeField] field, as the Inspector does.
    public static void Wire(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
}
