/*
 * Drives the example's scenes frame by frame and checks each feature through what the scenes
 * expose: hero movement, rage, the gun, enemies and their shots, lives and game over, the boss,
 * the scrolling background, cutscenes, the menu, sound and the streak counter. Most tests start
 * with Play.Load so that each one sees a freshly loaded scene. Time then advances through
 * Play.Frames, which steps round(seconds / Time.deltaTime) frames with the named buttons held.
 * Objects are reached by scene names and singletons, so renaming a scene object breaks these
 * lookups. Destroyed objects are checked through Unity's bool conversion, which is false once an
 * object is gone.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a feature of the game, through the example's scenes.
/// </summary>
public class GameplayTests
{
    [Fact]
    public void LevelStartsFrozenThenSpawns()
    {
        Play.Load("Level");
        PlayerController hero = GameObject.Find("Player").GetComponent<PlayerController>();
        // At load the level is frozen: there is one GameManager, the level text reads "Start",
        // there is no health bar or game over button, and the hero is held at (-6, 0) and can't
        // move.
        Assert.Single(Play.All<GameManager>());
        Assert.Equal("Start", GameObject.Find("Level Text").GetComponent<Text>().text);
        Assert.Null(GameObject.Find("Health Bar"));
        Assert.Null(GameObject.Find("Restart Button"));
        Assert.Null(GameObject.Find("Quit Button"));
        Assert.Equal(new Vector3(-6, 0), hero.transform.position);
        Assert.False(hero.canMove);
        // 2.1 s passes the start delay: the spawner appears, the health bar shows and the hero can
        // move.
        Play.Frames(2.1f);
        Assert.Single(Play.All<SpawnManager>());
        Assert.NotNull(GameObject.Find("Health Bar"));
        Assert.Null(GameObject.Find("Game Over Screen"));
        Assert.True(hero.canMove);
    }

    [Fact]
    public void HeroMovesAtItsSpeed()
    {
        Play.Load("Level");
        Transform hero = GameObject.Find("Player").transform;
        // Holding Left during the frozen first second leaves the hero at its start x of -6.
        Play.Frames(1, "Left");
        Assert.Equal(-6, hero.position.x);
        // 1.1 s more passes the start delay, so the next input moves the hero.
        Play.Frames(1.1f);
        Play.Frames(1, "Right");
        // One second of Right moves the hero from -6 to -1, so it covers 5 units per second.
        Assert.Equal(-1, hero.position.x, 3);
        Play.Frames(1, "Right", "Up");
        // Right and Up together still cover 5 units in a second, so diagonal input keeps the same
        // speed; the next assert checks that the x and y gains are equal, a 45-degree path.
        Assert.Equal(5, Vector3.Distance(hero.position, new Vector3(-1, 0)), 3);
        Assert.Equal(hero.position.x - (-1), hero.position.y, 3);
    }

    [Fact]
    public void ShootingBuildsRageThatDrivesTheHero()
    {
        Play.Load("Level");
        RageManager rage = RageManager.instance;
        Play.Frames(1);
        // With no shooting, rage cools by cooling per second below zero, so after one second it
        // sits at -cooling.
        Assert.Equal(-rage.cooling, rage.currentRage, 3);
        Play.Frames(1, "Fire1");
        // The first shot leaves the cooled rage negative, and it snaps to 0 while shooting.
        Assert.Equal(rage.rageIncrement * (Play.All<Projectile>().Length - 1), rage.currentRage, 3);
        // Rage 80 puts the hero in the top state, 3; during that second Score grows by exactly
        // 150, speed becomes 2.5, scale x becomes 2 and the sprite tints red, checked through its
        // green channel of 0.2.
        rage.currentRage = 80;
        float score = rage.Score;
        Play.Frames(1);
        Assert.Equal(3, rage.state);
        Assert.Equal(score + 150, rage.Score);
        PlayerController hero = rage.GetComponent<PlayerController>();
        Assert.Equal(2.5f, hero.speed);
        Assert.Equal(2, hero.transform.localScale.x, 3);
        Assert.Equal(new Color(1, .2f, .2f).g, hero.GetComponent<SpriteRenderer>().color.g, 3);
    }

    [Fact]
    public void HeldFireShootsRightUntilFarFromTheGun()
    {
        Play.Load("Level");
        GunHead gun = GameObject.Find("Gun").GetComponent<GunHead>();
        Play.Frames(1);
        // Held for one second after a one-second wait, Fire1 gives four shots, and the gun's shoot
        // clip plays on one of the sound manager's sources.
        Play.Frames(1, "Fire1");
        Projectile[] shots = Play.All<Projectile>();
        Assert.Equal(4, shots.Length);
        Assert.Contains(SoundManager.instance.GetComponentsInChildren<AudioSource>(), source => source.clip == gun.shootAudio && source.isPlaying);
        float x = shots[3].transform.position.x;
        // A shot moves 1 unit in 0.1 s, so shots fly right at 10 units per second.
        Play.Frames(.1f);
        Assert.Equal(x + 1, shots[3].transform.position.x, 3);
        // After 1.6 s more the first shot is destroyed, while the fourth, fired later and so still
        // nearer the gun, survives.
        Play.Frames(1.6f);
        Assert.False(shots[0]);
        Assert.True(shots[3]);
        // After StopShooting, holding Fire1 for a second fires nothing, and by then the earlier
        // shots are all gone too.
        gun.StopShooting();
        Play.Frames(1, "Fire1");
        Assert.Empty(Play.All<Projectile>());
    }

    [Fact]
    public void EnemiesSpawnAtTheSpawner()
    {
        Play.Load("Level");
        Play.Frames(2.1f);
        SpawnManager spawner = Play.All<SpawnManager>()[0];
        Assert.Empty(Play.All<EnemyMovement>());
        // No enemy exists right after spawning starts; one spawnRate later exactly one does,
        // placed up to half a unit left of the spawner and within spawnRange above or below it.
        Play.Frames(spawner.spawnRate);
        Vector3 enemy = Assert.Single(Play.All<EnemyMovement>()).transform.position;
        Assert.InRange(enemy.x, spawner.transform.position.x - .5f, spawner.transform.position.x);
        Assert.InRange(enemy.y, -spawner.spawnRange, spawner.spawnRange);
    }

    [Fact]
    public void EnemiesDriftOrChaseAndLeave()
    {
        Play.Load("Level");
        Play.Frames(2.1f);
        // Play.Enemy copies the spawner's enemy prefab at the given point; this one drifts left 1
        // unit in 0.5 s, that is 2 units per second.
        GameObject enemy = Play.Enemy(9.3f, 4);
        Play.Frames(.5f);
        Assert.Equal(8.3f, enemy.transform.position.x, 3);
        Assert.True(enemy);
        // At speed 20 the enemy would travel 20 units left in the second, and it is destroyed
        // within it.
        enemy.GetComponent<EnemyMovement>().movementSpeed = 20;
        Play.Frames(1);
        Assert.False(enemy);

        // At rage -60 a new enemy heads for the object tagged EnemiesChaseObjective, closing 1.5
        // units in 0.5 s, that is 3 units per second.
        RageManager.instance.currentRage = -60;
        EnemyMovement chaser = Play.Enemy(-3, 3).GetComponent<EnemyMovement>();
        Vector3 objective = GameObject.FindGameObjectWithTag("EnemiesChaseObjective").transform.position;
        Play.Frames(.5f);
        Assert.Equal(Vector3.Distance(new Vector3(-3, 3), objective) - 1.5f, Vector3.Distance(chaser.transform.position, objective), 3);
        float x = 0;
        // Steps one frame at a time, for at most 100 frames, until the chaser starts turning back;
        // the x read before that last step must be smaller than the x after it, so turning back
        // moves it right.
        for (int frame = 0; frame < 100 && !chaser.isTurningBackToPlayer; frame++)
        {
            x = chaser.transform.position.x;
            Play.Frames(Time.deltaTime);
        }
        Assert.True(chaser.isTurningBackToPlayer);
        Assert.True(chaser.transform.position.x > x);
        // Putting the hero on the chaser's directioner ends the turning back within one frame.
        GameObject.Find("Player").transform.position = chaser.toPlayerDirectioner.position;
        Play.Frames(Time.deltaTime);
        Assert.False(chaser.isTurningBackToPlayer);

        // Left of the hero, above then below him: the directioner turns a little, through 180.
        Transform hero = GameObject.Find("Player").transform;
        hero.position = new Vector3(5, 0);
        // The enemy starts 3 units left of the hero and 0.05 above him; after one frame the hero
        // rises to 0.2, and the directioner must then read between 177 and 180 degrees.
        Transform directioner = Play.Enemy(2, .05f).GetComponentInChildren<OnlyForToPlayerDirectioneer>().transform;
        Play.Frames(Time.deltaTime);
        hero.position = new Vector3(5, .2f);
        Play.Frames(Time.deltaTime);
        Assert.InRange(directioner.rotation.eulerAngles.z, 177, 180);
    }

    [Fact]
    public void EnemiesShootAtTheHero()
    {
        Play.Load("Level");
        Play.Frames(2.1f);
        // 1000 health keeps the hero alive through the long wait for enemy fire.
        GameObject.Find("Player").GetComponent<HealthManager>().currentHealth = 1000;
        GameObject enemy = Play.Enemy(4, 3);
        // Speed 0 holds the enemy at (4, 3), so its shots start from a fixed place.
        enemy.GetComponent<EnemyMovement>().movementSpeed = 0;
        EnemyShootingBehaviour shooting = enemy.GetComponent<EnemyShootingBehaviour>();
        // About four seconds after it appears, the enemy has fired exactly one volley: a parent
        // holding three shots.
        Play.Frames(4.06f);
        TriProjectileBaseDeletion triple = Assert.Single(Play.All<TriProjectileBaseDeletion>());
        EnemyProjectileMovement[] shots = triple.GetComponentsInChildren<EnemyProjectileMovement>();
        Assert.Equal(3, shots.Length);
        Vector3 start = shots[1].transform.position;
        Vector3 aim = (GameObject.Find("Player").transform.position - start).normalized;
        // These flags change only later volleys: the middle shot already fired keeps flying at
        // where the hero was, covering projectileSpeed times 0.5 units in half a second.
        shooting.shootTowardPlayer = false;
        shooting.projectilesArc = true;
        Play.Frames(.5f);
        Assert.Equal(0, Vector3.Distance(aim, (shots[1].transform.position - start).normalized), 3);
        Assert.Equal(shots[1].projectileSpeed * .5f, Vector3.Distance(start, shots[1].transform.position), 3);
        // Four seconds after firing, the middle shot is destroyed; 0.3 s later the newest volley
        // arcs.
        Play.Frames(3.5f);
        Assert.False(shots[1]);
        Play.Frames(.3f);
        EnemyProjectileMovement arcing = Play.All<TriProjectileBaseDeletion>().Last().GetComponentInChildren<EnemyProjectileMovement>();
        Assert.True(arcing.projectileArcs);
        // The first volley's parent is gone two seconds after that, while the arcing shot lives
        // 3.5 s more, has turned away from 0 degrees, and is gone 0.6 s later.
        Play.Frames(2);
        Assert.False(triple);
        Play.Frames(3.5f);
        Assert.True(arcing);
        Assert.NotEqual(0, arcing.transform.rotation.eulerAngles.z);
        Play.Frames(.6f);
        Assert.False(arcing);
    }

    [Fact]
    public void ShotsHitEnemies()
    {
        Play.Load("Level");
        Play.Frames(2.1f);
        EnemyStats enemy = Play.Enemy(0, 0).GetComponent<EnemyStats>();
        // One frame of Fire1 fires a single shot at the enemy placed at the origin.
        Play.Frames(Time.deltaTime, "Fire1");
        Projectile shot = Assert.Single(Play.All<Projectile>());
        Play.Frames(.5f);
        // Half a second later the hit has left the enemy with 1 lifepoint, set the shot's Hit
        // animation flag and stopped the shot.
        Assert.Equal(1, enemy.enemyLifepoints);
        Assert.True(shot.GetComponent<Animator>().GetBool("Hit"));
        Assert.Equal(Vector2.zero, shot.GetComponent<Rigidbody2D>().velocity);
        // Another half second of fire kills the enemy.
        Play.Frames(.5f, "Fire1");
        Assert.False(enemy);

        // A bare collider tagged EliminateBullet, once moved onto the newest shot, destroys it
        // within one frame.
        GameObject eliminator = new GameObject("Bullet Eliminator") { tag = "EliminateBullet" };
        eliminator.AddComponent<Collider2D>();
        Play.Frames(.3f, "Fire1");
        Projectile last = Play.All<Projectile>().Last();
        Assert.True(last);
        eliminator.transform.position = last.transform.position;
        Play.Frames(Time.deltaTime);
        Assert.False(last);
    }

    [Fact]
    public void HitsTakeLivesUntilTheLevelRestarts()
    {
        Play.Load("Level");
        Play.Frames(2.1f);
        GameObject hero = GameObject.Find("Player");
        HealthManager health = hero.GetComponent<HealthManager>();
        GameManager manager = GameManager.instance;
        // An enemy frozen at the hero's start point hits him in the first frame: lives drop from 3
        // to 2, rage set to 40 drops to 0 and then cools for that frame to -cooling *
        // Time.deltaTime, and the hit clip plays.
        RageManager.instance.currentRage = 40;
        Play.Enemy(-6, 0).GetComponent<EnemyMovement>().movementSpeed = 0;
        Play.Frames(Time.deltaTime);
        Assert.Equal(2, health.currentHealth);
        Assert.Equal(-RageManager.instance.cooling * Time.deltaTime, RageManager.instance.currentRage, 3);
        Assert.Contains(SoundManager.instance.GetComponentsInChildren<AudioSource>(), s => s.clip == hero.GetComponent<PlayerController>().hitSfx);
        // The hero's sprite is hidden on the hit and shown again 0.1 s later.
        Assert.False(hero.GetComponent<SpriteRenderer>().enabled);
        Play.Frames(.1f);
        Assert.True(hero.GetComponent<SpriteRenderer>().enabled);
        // No further life is lost over the next 1.8 s.
        Play.Frames(1.8f);
        Assert.Equal(2, health.currentHealth);
        Play.Frames(.4f);
        // A second enemy, placed 2.3 s after the first hit, takes the second life; left in place,
        // it takes the last one within 2.1 s more.
        Play.Enemy(-6, 0).GetComponent<EnemyMovement>().movementSpeed = 0;
        Play.Frames(Time.deltaTime);
        Assert.Equal(1, health.currentHealth);
        Play.Frames(2.1f);
        Assert.Equal(0, health.currentHealth);
        // With no lives left the hero and gun stop, the spawner is removed, the game over screen
        // shows and the level text reads "Game Over".
        Assert.False(hero.GetComponent<PlayerController>().canMove);
        Assert.False(hero.GetComponentInChildren<GunHead>().enabled);
        Assert.Empty(Play.All<SpawnManager>());
        Assert.NotNull(GameObject.Find("Game Over Screen"));
        Assert.Equal("Game Over", GameObject.Find("Level Text").GetComponent<Text>().text);
        // Two seconds later the level reloads: the old GameManager is destroyed, a new instance
        // exists and the hero is back to 3 lives.
        Play.Frames(2);
        Assert.False(manager);
        Assert.True(GameManager.instance);
        Assert.Equal(3, GameObject.Find("Player").GetComponent<HealthManager>().currentHealth);
    }

    [Fact]
    public void GameOverButtonsFlashAndWork()
    {
        Play.Load("Level");
        Play.Frames(.1f);
        GameManager manager = GameManager.instance;
        GameObject.Find("Player").GetComponent<HealthManager>().currentHealth = 0;
        Play.Frames(Time.deltaTime);
        // SendMessage calls ActivateGameOverButtons by name on the manager's object, which brings
        // up the buttons.
        manager.gameObject.SendMessage("ActivateGameOverButtons");
        Button restart = GameObject.Find("Restart Button").GetComponent<Button>();
        // The quit button is not interactable yet.
        Assert.False(GameObject.Find("Quit Button").GetComponent<Button>().interactable);
        CanvasRenderer text = restart.GetComponentInChildren<CanvasRenderer>();
        // The restart label's alpha goes 0, 100, 0 at 0 s, 0.5 s and 1 s, a flash over one second.
        Assert.Equal(0, text.GetAlpha());
        Play.Frames(.5f);
        Assert.Equal(100, text.GetAlpha());
        Play.Frames(.5f);
        Assert.Equal(0, text.GetAlpha());
        // Clicking restart reloads Level at once and destroys the old manager; QuitGame writes
        // "Quit" to the console, which Play.Logged captures, and sets Application.hasQuit.
        restart.onClick();
        Assert.False(manager);
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        Assert.Contains("Quit", Play.Logged(GameManager.instance.QuitGame));
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void BossWakesAttacksAndEndsTheLevel()
    {
        Play.Load("Level");
        GameObject.Find("Player").GetComponent<HealthManager>().currentHealth = 1000;
        GameObject boss = GameObject.Find("BossWaitress");
        Transform hero = GameObject.Find("Player").transform;
        // Activation after 1 s keeps the boss asleep only briefly, and a lifetime of 1000 keeps it
        // alive through the attack loop.
        boss.GetComponent<EnemyBossMovement>().timeBeforeBossActivation = 1;
        EnemyBossShootingBehaviour shooting = boss.GetComponentInChildren<EnemyBossShootingBehaviour>();
        shooting.bossLifeTime = 1000;
        Collider2D body = shooting.GetComponent<Collider2D>();
        // The boss's collider is still off at 0.5 s and is on at 1.1 s, after activation.
        Play.Frames(.5f);
        Assert.False(body.enabled);
        Play.Frames(.6f);
        Assert.True(body.enabled);
        float leftmost = boss.transform.position.x;
        float reference2 = GameObject.Find("ForBossReference2").transform.position.x;
        int aimed = 0;
        int downward = 0;
        // Runs up to 7500 frames, until at least attackIndex0_MaxRepetitions aimed shots have been
        // seen and the boss's leftmost x has reached ForBossReference2.
        for (int frame = 0; frame < 7500 && (aimed < shooting.attackIndex0_MaxRepetitions || leftmost > reference2); frame++)
        {
            // Shots present before the step are kept, so Except leaves only the ones fired during
            // it.
            EnemyBossProjectileMovement[] before = Play.All<EnemyBossProjectileMovement>();
            Play.Frames(Time.deltaTime);
            leftmost = System.Math.Min(leftmost, boss.transform.position.x);
            foreach (EnemyBossProjectileMovement shot in Play.All<EnemyBossProjectileMovement>().Except(before))
            {
                // The offset from the shot's parent to its child EnemyProjectile is taken as the
                // shot's flight direction.
                Vector3 flight = (shot.transform.Find("EnemyProjectile").position - shot.transform.position).normalized;
                // While attack 1 moves the boss, new shots point straight down at 270 degrees;
                // otherwise they point at the hero's current position.
                if (shooting.attackIndex1_mustMove)
                {
                    Assert.Equal(270, shot.transform.rotation.eulerAngles.z, 3);
                    downward++;
                }
                else
                {
                    Assert.Equal(0, Vector3.Distance(flight, (hero.position - shot.transform.position).normalized), 3);
                    aimed++;
                }
            }
        }
        Assert.True(leftmost <= reference2);
        Assert.True(aimed >= shooting.attackIndex0_MaxRepetitions && downward > 0);
        EnemyBossProjectileMovement last = Play.All<EnemyBossProjectileMovement>().Last();
        Vector3 from = last.transform.position;
        Play.Frames(Time.deltaTime);
        // A shot covers projectileSpeed * Time.deltaTime per frame.
        Assert.Equal(last.projectileSpeed * Time.deltaTime, Vector3.Distance(from, last.transform.position), 3);
        // A lifetime of 0 ends the boss within 0.06 s and loads BadEndScene if Score is above 0,
        // otherwise GoodEndScene.
        shooting.bossLifeTime = 0;
        Play.Frames(.06f);
        Assert.False(boss);
        Assert.Equal(RageManager.instance.Score > 0 ? "BadEndScene" : "GoodEndScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BackgroundTilesLeapfrog()
    {
        Play.Load("Level");
        // At scrollSpeed 1 each frame moves both tiles one unit left, from 0 and 20 to -1 and 19.
        GameObject.Find("Background").GetComponent<BackgroundScroll>().scrollSpeed = 1;
        Transform tile1 = GameObject.Find("Background_1").transform;
        Transform tile2 = GameObject.Find("Background_2").transform;
        Play.Frames(Time.deltaTime);
        Assert.Equal(new Vector3(-1, 0), tile1.position);
        Assert.Equal(new Vector3(19, 0), tile2.position);
        // Within 0.38 s tile1 has been moved from the far left back to x 20, beyond tile2 at 1.
        Play.Frames(.38f);
        Assert.Equal(new Vector3(20, 0), tile1.position);
        Assert.Equal(new Vector3(1, 0), tile2.position);
        // The next frame both move one unit left again, tile1 to 19 and tile2 to 0.
        Play.Frames(Time.deltaTime);
        Assert.Equal(new Vector3(19, 0), tile1.position);
        Assert.Equal(new Vector3(0, 0), tile2.position);
    }

    [Fact]
    public void CutscenesAdvanceThenLoadTheLevel()
    {
        Play.Load("Intro");
        CutscenesManager cutscenes = Play.All<CutscenesManager>()[0];
        // After one frame the first cutscene's text, color and image are shown over a background
        // of alpha 120/255.
        Play.Frames(Time.deltaTime);
        Assert.Equal(cutscenes.cutscenes[0].cutsceneText, cutscenes.cutsceneText.text);
        Assert.Equal(cutscenes.cutscenes[0].textColor, cutscenes.cutsceneText.color);
        Assert.Same(cutscenes.cutscenes[0].cutsceneImage, cutscenes.cutsceneImage.sprite);
        Assert.Equal(120f / 255f, cutscenes.cutsceneTextBackground.color.a);
        // Fire1 held for 0.2 s moves on to the second cutscene; 4.5 s later the index is still 1,
        // and 0.8 s after that Level is loaded.
        Play.Frames(.2f, "Fire1");
        Assert.Equal(cutscenes.cutscenes[1].cutsceneText, cutscenes.cutsceneText.text);
        Play.Frames(4.5f);
        Assert.Equal(1, cutscenes.index);
        Play.Frames(.8f);
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MenuPlaysOrQuits()
    {
        Play.Load("Menu");
        // The Play button loads Intro; after the menu is reloaded, the Quit button writes "Quit"
        // and sets Application.hasQuit.
        GameObject.Find("Play").GetComponent<Button>().onClick();
        Assert.Equal("Intro", SceneManager.GetActiveScene().name);
        Play.Load("Menu");
        Assert.Contains("Quit", Play.Logged(GameObject.Find("Quit").GetComponent<Button>().onClick));
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void SoundsPlayOnTheirOwnSources()
    {
        Play.Load("Menu");
        // A fresh SoundManager with its own mixer group, so the checks see only the sources it
        // creates.
        SoundManager sound = new GameObject("Sound").AddComponent<SoundManager>();
        sound.SFXMixer = new AudioMixerGroup();
        AudioClip clip = new AudioClip { length = 1 };
        // PlaySFX returns a new playing source that carries the clip, mixer group, volume and
        // name, with a pitch between 0.5 and 1.
        AudioSource source = sound.PlaySFX(clip, .5f, "a");
        Assert.True(source.isPlaying);
        Assert.Same(clip, source.clip);
        Assert.Same(sound.SFXMixer, source.outputAudioMixerGroup);
        Assert.Equal(.5f, source.volume);
        Assert.Equal("a", source.name);
        Assert.InRange(source.pitch, .5f, 1);
        // Two sources share the name "a"; StopSound("a") removes both within a frame, leaving only
        // "b".
        sound.PlaySFX(clip, 1, "a");
        sound.PlaySFX(clip, 1, "b");
        Assert.True(sound.IsPlaying("a"));
        Assert.False(sound.IsPlaying("c"));
        sound.StopSound("a");
        Play.Frames(Time.deltaTime);
        List<AudioSource> sources = new List<AudioSource>();
        sound.GetComponentsInChildren(sources);
        Assert.Equal("b", Assert.Single(sources).name);
        // After 2.1 s, past the clip's 1-second length, "b" is gone as well.
        Play.Frames(2.1f);
        sound.GetComponentsInChildren(sources);
        Assert.Empty(sources);
    }

    [Fact]
    public void StreakCounterShowsTheCountBeforeEachUpdate()
    {
        GameObject counter = new GameObject("Streak");
        Animator animator = counter.AddComponent<Animator>();
        Text text = counter.AddComponent<Text>();
        StreakManager streak = counter.AddComponent<StreakManager>();
        // The text shows "x2", the count before the second call, while Counter holds the total 5
        // and Reset stays false.
        streak.incrementStreak(2);
        streak.incrementStreak(3);
        Assert.Equal("x2", text.text);
        Assert.Equal(5, animator.GetInteger("Counter"));
        Assert.False(animator.GetBool("Reset"));
        // resetStreak sets Counter to 0 and Reset to true.
        streak.resetStreak();
        Assert.Equal(0, animator.GetInteger("Counter"));
        Assert.True(animator.GetBool("Reset"));
    }
}
