// The engine's part: builds the game's scenes from its own scripts, with the values a scene would
// set in the inspector and blank placeholder art.
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Each builder runs inside SceneManager.LoadScene after the old scene is wiped. The Intro
        // chain ends with Stop("Level"), and both end scenes end with Stop("Menu").
        SceneManager.builders["Menu"] = Menu;
        SceneManager.builders["Intro"] = () => Cutscenes(Shown("The night shift starts at the diner."), Shown("Keep your temper, whatever comes."), Stop("Level"));
        SceneManager.builders["GoodEndScene"] = () => Cutscenes(Shown("You kept your cool. The diner survives."), Stop("Menu"));
        SceneManager.builders["BadEndScene"] = () => Cutscenes(Shown("Rage took over. Nothing is left standing."), Stop("Menu"));
        SceneManager.builders["Level"] = Level;
    }

    /// <summary>
    /// Every new object joins the scene list at once. Because SetParent keeps local values, x and y
    /// are relative to the parent: the Gun at .8 sits .8 to the right of the Player.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged")
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.SetParent(parent?.transform);
        g.transform.localPosition = new Vector3(x, y);
        return g;
    }

    /// <summary>
    /// The box is centred on the object and is scaled by its localScale when overlaps are tested.
    /// </summary>
    static GameObject Box(GameObject g, float width, float height)
    {
        g.AddComponent<Collider2D>().size = new Vector2(width, height);
        return g;
    }

    /// <summary>
    /// The button object takes the given name, which is how Program's Click and its game-over check
    /// find it; a Text child shows the same name.
    /// </summary>
    static void Button(GameObject parent, string name, System.Action click)
    {
        GameObject button = Obj(name, 0, 0, parent);
        button.AddComponent<Button>().onClick = click;
        GameObject text = Obj("Text", 0, 0, button);
        text.AddComponent<Text>().text = name;
        text.AddComponent<CanvasRenderer>();
    }

    static void Menu()
    {
        MenuScene menu = Obj("Menu").AddComponent<MenuScene>();
        Button(menu.gameObject, "Play", () => menu.LoadScene("Intro"));
        Button(menu.gameObject, "Quit", menu.QuitGame);
    }

    static Cutscene Shown(string text)
    {
        return new Cutscene { cutsceneText = text, showText = true, textColor = Color.white, cutsceneImage = new Sprite() };
    }

    static Cutscene Stop(string nextLevel)
    {
        return new Cutscene { stopCutscenes = true, nextLevel = nextLevel };
    }

    static void Cutscenes(params Cutscene[] cutscenes)
    {
        GameObject manager = Obj("Cutscenes");
        GameObject textContainer = Obj("TextContainer", 0, 0, manager);
        Obj("CutsceneText", 0, 0, textContainer).AddComponent<Text>();
        Obj("Background", 0, 0, textContainer).AddComponent<Image>();
        Obj("CutsceneImage", 0, 0, Obj("ImageContainer", 0, 0, manager)).AddComponent<Image>();
        // The manager is added after its children are built, but its Awake still waits until the
        // whole builder has run, because Wake does nothing while a scene is being built.
        manager.AddComponent<CutscenesManager>().cutscenes = cutscenes.ToList();
    }

    static void Level()
    {
        GameObject camera = Obj("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        // These are children of the camera, so their positions are relative to it. With the camera
        // at the origin they sit at (7, 3) and (-4, 3), the first on the boss's own start spot.
        Obj("ForBossReference1", 7, 3, camera);
        Obj("ForBossReference2", -4, 3, camera);

        // The projectile is assembled like any other object and only later made a prefab by
        // AsPrefab. That takes it out of the scene, so it neither runs nor collides; only its
        // clones do.
        GameObject shot = Box(Obj("Projectile"), .5f, .3f);
        shot.AddComponent<Projectile>().speed = 10;
        shot.AddComponent<Animator>();
        shot.AddComponent<Rigidbody2D>();

        GameObject player = Box(Obj("Player", tag: "Player"), .6f, .6f);
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        GunHead gun = Obj("Gun", .8f, 0, player).AddComponent<GunHead>();
        gun.projectile = shot.AsPrefab();
        // A clip's length sets how long an AudioSource playing it reports isPlaying: .3 s is 15
        // frames at pitch 1.
        gun.shootAudio = new AudioClip { length = .3f };
        gun.projectileScale = Vector3.one;
        gun.shotDelayMemory = .25f;
        RageManager rage = player.AddComponent<RageManager>();
        rage.rageIncrement = 2;
        rage.cooling = 3;
        player.AddComponent<HealthManager>();
        player.AddComponent<PlayerController>().hitSfx = new AudioClip { length = .5f };

        Obj("Sound Manager").AddComponent<SoundManager>().SFXMixer = new AudioMixerGroup();

        GameObject canvas = Obj("Canvas");
        canvas.AddComponent<Canvas>();
        Obj("Health Bar", 0, 0, canvas);
        Obj("Game Over Screen", 0, 0, canvas);
        Obj("Level Text", 0, 0, canvas).AddComponent<Text>();
        Button(canvas, "Restart Button", () => GameManager.instance.RestartGame());
        Button(canvas, "Quit Button", () => GameManager.instance.QuitGame());

        GameObject background = Obj("Background");
        background.AddComponent<BackgroundScroll>().scrollSpeed = .02f;
        // Each background half has a Switchpoint 10 to the right of its own origin, which puts
        // them at world x 10 and 30, with the halves 20 apart.
        Obj("Switchpoint", 10, 0, Obj("Background_1", 0, 0, background));
        Obj("Switchpoint", 10, 0, Obj("Background_2", 20, 0, background));

        // Walls at the view's sides: an enemy crosses the right one coming in and is destroyed
        // leaving by the left one; enemy shots end in the zones beyond them.
        GameObject boundaries = Obj("Screen Boundaries");
        // With orthographicSize 5 the view is 2 × 5 × 16/9 ≈ 17.8 wide, so its edges are near ±8.9
        // and walls at ±9.5 sit just outside it.
        Box(Obj("Left Wall", -9.5f, 0, boundaries, "Screen Boundaries"), .2f, 12);
        Box(Obj("Right Wall", 9.5f, 0, boundaries, "Screen Boundaries"), .2f, 12);
        GameObject outOfBounds = Obj("Out Of Bounds");
        // Each zone is 4 wide: the left one covers x -16 to -12 and the right one 13 to 17.
        Box(Obj("Left Zone", -14, 0, outOfBounds), 4, 30).AddComponent<EnemyOutOfBoundsDestroy>();
        Box(Obj("Right Zone", 15, 0, outOfBounds), 4, 30).AddComponent<EnemyOutOfBoundsDestroy>();
        Obj("EnemiesChaseObjective", -8, 0, tag: "EnemiesChaseObjective");

        GameObject boss = Obj("BossWaitress", 7, 3);
        // The collider, stats and shooting live on the EnemyBody child, tagged Damage.
        // bossFatherObject and enemyShootingBehaviour link root and body in both directions.
        GameObject body = Box(Obj("EnemyBody", 0, 0, boss, "Damage"), 2, 2);
        EnemyStats bossStats = body.AddComponent<EnemyStats>();
        bossStats.enemyLifepoints = 40;
        bossStats.bossFatherObject = boss;
        EnemyBossShootingBehaviour bossShooting = body.AddComponent<EnemyBossShootingBehaviour>();
        bossShooting.possibleProjectiles = new[] { BossShot(-1, false), BossShot(1, true) };
        bossShooting.bossLifeTime = 20;
        bossShooting.attackStartDelay = 2;
        EnemyBossMovement bossMovement = boss.AddComponent<EnemyBossMovement>();
        bossMovement.enemyShootingBehaviour = body;
        bossMovement.timeBeforeBossActivation = 20;

        // At x 11 the spawner sits to the right of the Right Wall at 9.5, outside the view.
        GameObject spawner = Obj("Spawn Manager", 11, 0, tag: "Spawn Manager");
        SpawnManager spawning = spawner.AddComponent<SpawnManager>();
        spawning.enemy = Enemy();
        spawning.spawnRange = 4;
        spawning.spawnRate = 5;
        GameObject gameManager = Obj("GameManager");
        // The Spawn Manager and then the GameManager are taken out of the scene as prefabs, so of
        // this chain only the Loader runs at load. The other two act only as clones, and
        // FindGameObjectWithTag("Spawn Manager") can find only a clone.
        gameManager.AddComponent<GameManager>().spawner = spawner.AsPrefab();
        Obj("Loader").AddComponent<Loader>().gameManager = gameManager.AsPrefab();
    }

    // The shot flies from its root toward its "EnemyProjectile" child; an aimed shot is turned to
    // face away from the hero, so that child sits behind the root.
    static GameObject BossShot(float childX, bool arcs)
    {
        // A straight shot puts its EnemyProjectile child at -1 and an arcing one at +1; both have
        // projectileSpeed 5.
        GameObject shot = Obj("Boss Shot");
        EnemyBossProjectileMovement movement = shot.AddComponent<EnemyBossProjectileMovement>();
        movement.projectileSpeed = 5;
        movement.projectileArcs = arcs;
        movement.specific = arcs;
        movement.projectileArcsUpward = false;
        Box(Obj("EnemyProjectile", childX, 0, shot, "Damage"), .4f, .4f);
        return shot.AsPrefab();
    }

    static GameObject Enemy()
    {
        GameObject triple = Obj("Triple Shot");
        triple.AddComponent<TriProjectileBaseDeletion>();
        // Three shots share one Triple Shot root, with their damaging children at y -.3, 0 and .3,
        // each 1 unit left of its shot.
        foreach (float y in new[] { -.3f, 0, .3f })
        {
            GameObject shot = Obj("Enemy Shot", 0, 0, triple);
            shot.AddComponent<EnemyProjectileMovement>().projectileSpeed = 5;
            Box(Obj("EnemyProjectile", -1, y, shot, "Damage"), .3f, .3f);
        }

        GameObject enemy = Box(Obj("Enemy", tag: "Damage"), 1, 1);
        // The Directioner sits 1.5 to the right of the enemy and links back to it through
        // objectFather.
        GameObject directioner = Box(Obj("Directioner", 1.5f, 0, enemy), .5f, .5f);
        directioner.AddComponent<OnlyForToPlayerDirectioneer>().objectFather = enemy;
        EnemyMovement movement = enemy.AddComponent<EnemyMovement>();
        movement.movementSpeed = 2;
        movement.followSpeed = 3;
        movement.toPlayerDirectioner = directioner.transform;
        enemy.AddComponent<EnemyStats>().enemyLifepoints = 2;
        EnemyShootingBehaviour shooting = enemy.AddComponent<EnemyShootingBehaviour>();
        // Instantiate remaps only references into the copied hierarchy. This Triple Shot prefab
        // lies outside the enemy's hierarchy, so every enemy clone keeps pointing at the same
        // prefab.
        shooting.projectile = triple.AsPrefab();
        shooting.shotDelay = 4;
        shooting.shootTowardPlayer = true;
        return enemy.AsPrefab();
    }
}
