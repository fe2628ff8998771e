/*
 * Runs the boss attack cycle while bossIsActive, which EnemyBossMovement writes every frame. When
 * the lifetime countdown expires, it drops the EnemyStats life far below zero. During each start
 * delay the attack index is rolled again every frame, and the last roll is used when the delay
 * ends. Attack 0 fires attackIndex0_MaxRepetitions shots, each rotated by ShootTowardPlayer.
 * Attack 1 raises attackIndex1_mustMove so the boss sweeps while straight shots fire, and it ends
 * when EnemyBossMovement sets attackIndex1_endAttack.
 */
using UnityEngine;

public class EnemyBossShootingBehaviour : MonoBehaviour
{
    public float attackStartDelay = 3f;
    private float attackStartDelayMemory = 3f;
    public float bossLifeTime = 60f;
    private GameObject player;
    public GameObject[] possibleProjectiles;
    private int actualAttackIndex;
    [HideInInspector]
    public bool bossIsActive;
    public float attackIndex0_ShotDelay = 1f;
    private float attackIndex0_ShotDelayMemory = 1f;
    public int attackIndex0_MaxRepetitions = 4;
    private int attackIndex0_ActualRepetition;
    public float attackIndex1_ShotDelay = 1.5f;
    private float attackIndex1_ShotDelayMemory = 1.5f;
    [HideInInspector]
    public bool attackIndex1_mustMove;
    [HideInInspector]
    public bool attackIndex1_endAttack;
    public float attackIndex1_MovementSpeed = 4f;

    // Start is called before the first frame update
    void Start()
    {
        attackStartDelayMemory = attackStartDelay;
        player = GameObject.FindGameObjectWithTag("Player");
        attackIndex0_ShotDelayMemory = attackIndex0_ShotDelay;
        attackIndex1_ShotDelayMemory = attackIndex1_ShotDelay;
        bossIsActive = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (bossIsActive)
        {   //  Life Managing
            bossLifeTime -= Time.deltaTime;
            if (bossLifeTime <= 0)
            {
                // A large negative value meets the lifepoints <= 0 check in EnemyStats, which then
                // destroys this object.
                gameObject.GetComponent<EnemyStats>().enemyLifepoints = -10000;
            }
            //  Attacks
            if (attackStartDelay > 0)
            {   //  Start Delay
                attackStartDelay -= Time.deltaTime;
                // Random.Range with ints excludes the upper bound, so the index covers exactly the
                // array's slots.
                actualAttackIndex = Random.Range(0, possibleProjectiles.Length);
            }
            else
            {   //  Attacks
                if (actualAttackIndex == 0)
                {
                    // With a 1 second delay and 4 repetitions, shots come about 1, 2, 3 and 4
                    // seconds into the attack, and the frame after the fourth shot restores the
                    // start delay.
                    if (attackIndex0_ActualRepetition < attackIndex0_MaxRepetitions)
                    {   //  Creation
                        if (attackIndex0_ShotDelay > 0)
                        {
                            attackIndex0_ShotDelay -= Time.deltaTime;
                        }
                        else
                        {
                            GameObject newProjectile = Instantiate(possibleProjectiles[actualAttackIndex], transform.position, transform.rotation);
                            ShootTowardPlayer(newProjectile);
                            attackIndex0_ShotDelay = attackIndex0_ShotDelayMemory;
                            attackIndex0_ActualRepetition++;
                        }
                    }
                    else
                    {   //  Attack End
                        attackStartDelay = attackStartDelayMemory;
                        attackIndex0_ActualRepetition = 0;
                    }
                }
                else if (actualAttackIndex == 1)
                {   //  (Has to move Attack)
                    if (attackIndex1_endAttack == false)
                    {
                        // This is set on every frame until the end signal arrives, and
                        // EnemyBossMovement reads it to run its sweep.
                        attackIndex1_mustMove = true;
                    }
                    else
                    {   //  Attack End
                        attackIndex1_endAttack = false;
                        attackIndex1_mustMove = false;
                        attackStartDelay = attackStartDelayMemory;
                    }
                    // This timer keeps running in the ending frame and is not reset between
                    // attacks, so its remaining time carries into the next attack 1.
                    if (attackIndex1_ShotDelay > 0)
                    {   //  Creation
                        attackIndex1_ShotDelay -= Time.deltaTime;
                    }
                    else
                    {
                        // Fired with a fixed -90 degree z rotation rather than the boss's own
                        // rotation.
                        Instantiate(possibleProjectiles[actualAttackIndex], transform.position, Quaternion.Euler(0, 0, -90));
                        attackIndex1_ShotDelay = attackIndex1_ShotDelayMemory;
                    }
                }
            }
        }
    }

    //  Normal Projectile Player Correction
    private void ShootTowardPlayer(GameObject projectile)
    {
        Vector3 diff = gameObject.transform.position - player.gameObject.transform.position;
        float angle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
        projectile.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
    }
}
