/*
 * Checks the thresholds and limits that the gameplay relies on: rage states, rage clamping, how
 * rage sets shot count, scale and damage, how the score picks the ending, and that missing
 * references or repeated calls are ignored. Each value is set directly and checked after the next
 * stepped frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The rules the features rest on, and the checks the code has for a harmless mistake.
/// </summary>
public class RuleTests
{
    [Fact]
    public void RageStateGoesByQuartersBothWaysAndRageIsClamped()
    {
        Play.Load("Level");
        RageManager rage = RageManager.instance;
        // States step the same way on both signs: 10 gives 0, 30 gives 1, 60 gives 2 and 80 gives
        // 3, and -30 gives -1.
        foreach ((float value, int state) in new[] { (10f, 0), (30f, 1), (60f, 2), (80f, 3), (-10f, 0), (-30f, -1), (-60f, -2), (-80f, -3) })
        {
            rage.currentRage = value;
            Play.Frames(Time.deltaTime);
            Assert.Equal(state, rage.state);
        }
        // Rage is clamped to 100 above and -100 below.
        rage.currentRage = 150;
        Play.Frames(Time.deltaTime);
        Assert.Equal(100, rage.currentRage);
        rage.currentRage = -150;
        Play.Frames(.1f);
        Assert.Equal(-100, rage.currentRage);
        // One frame of fire at -30 cools once and adds three increments without snapping to 0,
        // ending at -30 - cooling * Time.deltaTime + 3 * rageIncrement.
        rage.currentRage = -30;
        Play.Frames(Time.deltaTime, "Fire1");
        Assert.Equal(-30 - rage.cooling * Time.deltaTime + 3 * rage.rageIncrement, rage.currentRage, 3);
    }

    [Fact]
    public void ShotDelayScaleAndDamageFollowTheState()
    {
        Play.Load("Level");
        GunHead gun = GameObject.Find("Gun").GetComponent<GunHead>();
        Play.Frames(1);
        RageManager.instance.currentRage = 55;
        // One second of fire gives 5 shots at rage 55 and 7 at rage 80, against 4 at the start,
        // and at 80 the projectile prefab is scaled to 2.
        Play.Frames(1, "Fire1");
        Assert.Equal(5, Play.All<Projectile>().Length);
        Play.Frames(3);
        RageManager.instance.currentRage = 80;
        Play.Frames(1, "Fire1");
        Assert.Equal(7, Play.All<Projectile>().Length);
        Assert.Equal(2, gun.projectile.transform.localScale.x, 1);
        // Each existing shot's damage follows the current state within a frame: state plus one,
        // from 1 at rage 0 to 4 at rage 80.
        foreach ((float value, int damage) in new[] { (0f, 1), (30f, 2), (60f, 3), (80f, 4) })
        {
            RageManager.instance.currentRage = value;
            Play.Frames(Time.deltaTime);
            Assert.All(Play.All<Projectile>(), shot => Assert.Equal(damage, shot.damage));
        }
    }

    [Fact]
    public void TheScoreChoosesTheEndingAndOnlyTheBossEndsTheLevel()
    {
        // Killing EnemyBody ends the level by score: above 0 loads BadEndScene, 0 or below loads
        // GoodEndScene.
        foreach ((float score, string ending) in new[] { (5f, "BadEndScene"), (0f, "GoodEndScene"), (-5f, "GoodEndScene") })
        {
            Play.Load("Level");
            Play.Frames(Time.deltaTime);
            RageManager.instance.Score = score;
            GameObject.Find("EnemyBody").GetComponent<EnemyStats>().enemyLifepoints = 0;
            Play.Frames(Time.deltaTime);
            Assert.Equal(ending, SceneManager.GetActiveScene().name);
        }
        Play.Load("Level");
        // Under another name, the boss's death only removes EnemyBody and the level stays loaded.
        GameObject.Find("BossWaitress").name = "Boss";
        GameObject.Find("EnemyBody").GetComponent<EnemyStats>().enemyLifepoints = 0;
        Play.Frames(.04f);
        Assert.Null(GameObject.Find("EnemyBody"));
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void HarmlessMistakesDoNothing()
    {
        Play.Load("Level");
        Play.Frames(2.1f);
        // A gun or enemy without a projectile fires nothing, a second Loader still leaves one
        // GameManager, and Spawn sent after the hero dies adds no enemy.
        GameObject.Find("Gun").GetComponent<GunHead>().projectile = null;
        Play.Frames(.5f, "Fire1");
        Assert.Empty(Play.All<Projectile>());
        Play.Enemy(4, 3).GetComponent<EnemyShootingBehaviour>().projectile = null;
        Play.Frames(4.2f);
        Assert.Empty(Play.All<TriProjectileBaseDeletion>());
        Object.Instantiate(GameObject.Find("Loader"));
        Assert.Single(Play.All<GameManager>());
        GameObject.Find("Player").GetComponent<HealthManager>().currentHealth = 0;
        int enemies = Play.All<EnemyMovement>().Length;
        Play.All<SpawnManager>()[0].gameObject.SendMessage("Spawn");
        Assert.Equal(enemies, Play.All<EnemyMovement>().Length);
    }
}
