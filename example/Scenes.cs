// The host's scenes, in build order, set up in code as the scene files would: objects, prefabs,
// tags, layers, and serialized fields set by name. Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using Cinemachine;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// 8 is the first user layer in Unity; 2 and 4 are its built-in Ignore Raycast and Water
    /// layers.
    /// </summary>
    const int EnemyLayer = 8, IgnoreRaycastLayer = 2, WaterLayer = 4;

    public static void Register()
    {
        LayerMask.layerNames[EnemyLayer] = "Enemy";
        // The list is cleared first, so registering on every Open does not make it grow.
        Engine.scenes.Clear();
        // List order is the build order; index 0 is what Host opens when no scene is named.
        Engine.scenes.Add(("MainMenu", MainMenu));
        // This scene is named WormSelectie, not Selection; commands and tests use that name.
        Engine.scenes.Add(("WormSelectie", Selection));
        Engine.scenes.Add(("GameOver", GameOver));
        Engine.scenes.Add(("Game", Game));
        Engine.scenes.Add(("Testing", Testing));
    }

    static void MainMenu()
    {
        Label("HighscoreText").AddComponent<Highscore>();
        GameObject start = Make("StartKnop");
        Click(start, start.AddComponent<StartButton>().PlayGame);
    }

    static void Selection()
    {
        WormPicker picker = Make("WormPicker").AddComponent<WormPicker>();
        Click(Make("DefaultWorm"), picker.InstantiateDefaultWorm);
        WormSelectie selectie = Make("WormSelectie").AddComponent<WormSelectie>();
        // Each field gets the button's game object, which Click returns.
        selectie.orangeWorm = Click(Make("OrangeWorm"), picker.InstantiateChineseWorm);
        selectie.blueWorm = Click(Make("BlueWorm"), picker.InstantiateSilverWorm);
        selectie.greenWorm = Click(Make("GreenWorm"), picker.InstantiateGoldenWorm);
        Label("HighscoreText").AddComponent<Highscore>();
        Make("DataLoading").AddComponent<DataLoading>();
    }

    static void GameOver()
    {
        Label("HighscoreText").AddComponent<Highscore>();
        Menu menu = Make("Menu").AddComponent<Menu>();
        Click(Make("RestartKnop"), menu.RestartGame);
        Click(Make("MainMenuKnop"), menu.MainMenu);
    }

    static void Game()
    {
        Label("ScoreText", "Score: 0");
        GameObject timer = Label("TimerText", "00:00");
        timer.AddComponent<Timer>().TimerText = timer.GetComponent<Text>();
        Touch(Make("ButtonLinks"));
        Touch(Make("ButtonRechts"));
        // Schietknop carries both a Button and an EventTrigger, so click and press/release all
        // reach it. No click listener is added here.
        GameObject shoot = Make("Schietknop");
        shoot.AddComponent<Button>();
        Touch(shoot);
        Make("DataSaving").AddComponent<DataSaving>();

        // Prefabs are never in the scene; only their clones play.
        GameObject projectile = Projectile("Projectile"), boat = Make("Boat", prefab: true);
        GameObject shuriken = Body(Make("Shuriken", prefab: true), 0.3f, 0.3f, trigger: true), miniGunBullet = Body(Make("MiniGunBullet", prefab: true), 0.2f, 0.2f);
        shuriken.tag = miniGunBullet.tag = "Bullet";
        // The default and silver worms share this builder, and each call builds a separate Gun
        // under that worm's prefab.
        Action<GameObject> gun = worm =>
        {
            GameObject weapon = Make("Gun", parent: worm);
            weapon.AddComponent<Gun>();
            // Shooting gets the Projectile prefab's ShootingMecanics, not a GameObject.
            Add<Shooting>(weapon, ("shootingMecanic", projectile.GetComponent<ShootingMecanics>()), ("bulletSpawnPosition", Make("Muzzle", 0.8f, 0, weapon).transform));
        };
        Add<WormInstantiate>(Make("WormInstantiate"),
            ("defaultWormPrefab", Worm<DefaultWorm>("DefaultWorm", boat, gun)),
            ("chineseWormPrefab", Worm<ChineseWorm>("ChineseWorm", boat, worm =>
                Add<ShurikenWeapon>(Make("ShurikenWeapon", parent: worm), ("shurikenPrefab", shuriken.AddComponent<ShurikenBullet>())))),
            ("silverWormPrefab", Worm<SilverWorm>("SilverWorm", boat, gun)),
            ("goldenWormPrefab", Worm<GoudenWorm>("GoldenWorm", boat, worm =>
            {
                GameObject weapon = Make("MiniGun", parent: worm);
                Add<MiniGun>(weapon, ("bulletPrefab", miniGunBullet.AddComponent<MiniGunBullet>()), ("shootPosition", Make("Muzzle", 0.8f, 0, weapon)));
            })),
            ("spawnPoint", Make("WormSpawn")));
        GameObject hearts = Make("Hearts", -8, 4);
        Add<WormHealth>(Make("WormHealth"), ("heartPrefab", Make("Heart", prefab: true)), ("heartContainer", hearts.transform));

        GameObject camera = Make("Camera");
        camera.AddComponent<CinemachineVirtualCamera>();
        // The 16 by 10 trigger moves with the camera; on Ignore Raycast it stays out of Unity's
        // default raycasts.
        GameObject view = Box(Make("ViewBounds", parent: camera), 16, 10, trigger: true);
        view.layer = IgnoreRaycastLayer;
        view.AddComponent<InViewCheck>();

        // One speed pick-up prefab and one hp pick-up prefab serve every enemy.
        GameObject speed = PowerUp("SpeedPowerUp"), hp = PowerUp("HpPowerUp");
        Bird bird = Enemy<Bird>(Make("Bird", prefab: true), speed, hp);
        Mole mole = Enemy<Mole>(Make("Mole", prefab: true), speed, hp);
        Set(bird, ("enemySound", bird.gameObject.AddComponent<AudioSource>()));
        Set(mole, ("enemySound", mole.gameObject.AddComponent<AudioSource>()));
        GameObject spawner = Make("EnemySpawner");
        // Spawn points come in pairs at -x and +x: ground at ±12, air at ±10 and height 5, mole at
        // ±5 and height -1.5.
        Add<EnemySpawner>(spawner, ("mouseEnemy", Enemy<Mouse>(Make("Mouse", prefab: true), speed, hp)), ("birdEnemy", bird), ("moleEnemy", mole),
            ("spawnPointGround", Points(spawner, "Ground", 12, 0)), ("spawnPointAir", Points(spawner, "Air", 10, 5)),
            ("spawnPointMole", Points(spawner, "Mole", 5, -1.5f)));

        // The water spans x 8 to 12, so a worm walking right reaches it and then leaves it.
        Box(Make("Water", 10, -1.2f), 4, 1).layer = WaterLayer;
        GameObject frogger = Make("Frogger", -16, 1);
        frogger.AddComponent<SpriteRenderer>();
        frogger.AddComponent<Frogger>().bulletPrefab = Projectile("FrogBullet");
        // This Frog is placed in the scene, not spawned, far left at -22.
        Enemy<Frog>(Make("Frog", -22, 0), speed, hp).EntityBasic(1, 0, 1);
        Box(Make("Fly", 4, 0), 0.5f, 0.5f).AddComponent<DestroyFly>();
    }

    static void Testing()
    {
        Body(Make("Tester", 0, -4), 1, 1).AddComponent<MovementTesting>();
        Make("SphereTest", 0, 4).AddComponent<SphereRaycastTest>();
        TMP_Dropdown zonder = Make("DropdownZonder").AddComponent<TMP_Dropdown>(), met = Make("DropdownMet").AddComponent<TMP_Dropdown>();
        // -1 leaves DropdownMet with nothing chosen, so the button reports an error until a value
        // is selected.
        met.value = -1;
        GameObject knop = Make("DropdownKnop");
        Click(knop, Add<DropdownSample>(knop, ("text", Make("DropdownText").AddComponent<TextMeshProUGUI>()),
            ("dropdownWithoutPlaceholder", zonder), ("dropdownWithPlaceholder", met)).OnButtonClick);

        GameObject arrow = Body(Make("Arrow", prefab: true), 0.5f, 0.2f, trigger: true), bow = Make("Boog", -6, 0);
        arrow.AddComponent<Arrow>();
        bow.AddComponent<Gun>();
        Click(Make("BoogKnop"), Add<Bow>(bow, ("bulletPrefab", arrow), ("bulletSpawnPosition", Make("Pijlpunt", -5.2f, 0, bow).transform),
            ("shootingMecanic", Projectile("Projectile").GetComponent<ShootingMecanics>())).Shoot);
        // Doel1 to Doel3 stand at x -3, -1 and 1, in the path of an arrow from -5.2.
        for (int i = 0; i < 3; i++) Box(Make("Doel" + (i + 1), -3 + 2 * i, 0), 1, 1).tag = "Enemy";
    }

    static Worm Worm<T>(string name, GameObject boat, Action<GameObject> weapon) where T : Worm, new()
    {
        GameObject worm = Body(Make(name, prefab: true), 1, 1);
        worm.tag = "Player";
        T script = worm.AddComponent<T>();
        worm.AddComponent<PlayerMovement>();
        WaterCheck water = worm.AddComponent<WaterCheck>();
        water.boatPrefab = boat;
        // The boat sits half a unit below the worm.
        water.boatOffset = new Vector3(0, -0.5f, 0);
        weapon(worm);
        return script;
    }

    static T Enemy<T>(GameObject enemy, GameObject speedPowerUp, GameObject hpPowerUp) where T : Enemy, new()
    {
        Body(enemy, 1, 1).tag = "Enemy";
        enemy.layer = EnemyLayer;
        T script = enemy.AddComponent<T>();
        // powerup takes the speed pick-up and powerUp the hp one; the two names differ only in
        // case.
        script.powerup = speedPowerUp;
        script.powerUp = hpPowerUp;
        return script;
    }

    static GameObject Projectile(string name)
    {
        GameObject projectile = Body(Make(name, prefab: true), 0.3f, 0.3f);
        projectile.tag = "Bullet";
        // The projectile's ShootingMecanics drives the projectile's own Rigidbody2D.
        Add<ShootingMecanics>(projectile, ("rigidbody", projectile.GetComponent<Rigidbody2D>()));
        return projectile;
    }

    static GameObject PowerUp(string name)
    {
        GameObject powerUp = Body(Make(name, prefab: true), 0.5f, 0.5f);
        powerUp.AddComponent<PowerUps>();
        return powerUp;
    }

    static List<GameObject> Points(GameObject spawner, string name, float x, float y) =>
        new List<GameObject> { Make(name + "Links", -x, y, spawner), Make(name + "Rechts", x, y, spawner) };

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, bool prefab = false)
    {
        GameObject g = prefab ? GameObject.Prefab(name) : new GameObject(name);
        // The position is set before the parent, and setting the parent keeps the world position,
        // so x and y are world coordinates. Under a prefab at the origin they also equal the local
        // offset, as with Muzzle at 0.8.
        g.transform.position = new Vector3(x, y, 0);
        if (parent != null) g.transform.parent = parent.transform;
        return g;
    }

    static GameObject Label(string name, string text = "0")
    {
        GameObject label = Make(name);
        label.AddComponent<Text>().text = text;
        return label;
    }

    static GameObject Click(GameObject button, UnityAction onClick)
    {
        // Click returns the game object so it can feed a field.
        button.AddComponent<Button>().onClick.AddListener(onClick);
        return button;
    }

    /// <summary>An EventTrigger with PointerDown and PointerUp entries, as the scripts expect.</summary>
    static void Touch(GameObject button)
    {
        EventTrigger trigger = button.AddComponent<EventTrigger>();
        trigger.triggers.Add(new EventTrigger.Entry { eventID = EventTriggerType.PointerDown });
        trigger.triggers.Add(new EventTrigger.Entry { eventID = EventTriggerType.PointerUp });
    }

    static GameObject Box(GameObject g, float width, float height, bool trigger = false)
    {
        BoxCollider2D box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return g;
    }

    static GameObject Body(GameObject g, float width, float height, bool trigger = false)
    {
        g.AddComponent<Rigidbody2D>();
        return Box(g, width, height, trigger);
    }

    static T Add<T>(GameObject g, params (string field, object value)[] fields) where T : Component, new() => Set(g.AddComponent<T>(), fields);

    /// <summary>Sets serialized fields by name, private ones too, as a scene file does.</summary>
    static T Set<T>(T component, params (string field, object value)[] fields) where T : Component
    {
        // The walk goes from the component's own type to its bases, since DeclaredOnly hides a
        // base class's private fields; the most derived field of that name wins. A name that no
        // type declares runs the walk past object and throws NullReferenceException.
        foreach ((string field, object value) in fields)
            for (Type type = component.GetType(); ; type = type.BaseType)
                if (type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is FieldInfo info)
                {
                    // The value must fit the field's type, or SetValue throws ArgumentException.
                    info.SetValue(component, value);
                    break;
                }
        return component;
    }
}
