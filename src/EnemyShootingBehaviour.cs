/*
 * Fires copies of projectile every shotDelay seconds while the player's RageManager state is zero
 * or more, and pauses the countdown otherwise. Each shot can be set to arc toward the player's
 * side, be rotated to the player-to-shooter angle, or be turned to face 180 degrees.
 */
using UnityEngine;

public class EnemyShootingBehaviour : MonoBehaviour
{
    public GameObject projectile;
    public float shotDelay = 1;
    private float shotDelayMemory = 1;
    public bool shootTowardPlayer = false;
    public bool shootBehind = false;
    public bool projectilesArc = false;
    private bool canShoot = true;
    private GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        shotDelayMemory = shotDelay;
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        canShoot = player.gameObject.GetComponent<RageManager>().state >= 0;
        if (projectile != null && canShoot)
        {   
            if (shotDelay > 0)
            {   
                shotDelay -= Time.deltaTime;
            }
            else
            {
                GameObject newProjectile = Instantiate(projectile, transform.position, transform.rotation);
                shotDelay = shotDelayMemory;
                if (projectilesArc)
                {
                    // Every EnemyProjectileMovement in the new object, including those on child
                    // projectiles, is told to arc, curving up when the player is above the
                    // shooter.
                    foreach (EnemyProjectileMovement projectileMovement in newProjectile.GetComponentsInChildren<EnemyProjectileMovement>())
                    {
                        projectileMovement.gameObject.GetComponent<EnemyProjectileMovement>().projectileArcs = true;
                        projectileMovement.gameObject.GetComponent<EnemyProjectileMovement>().projectileArcsUpward = player.transform.position.y > transform.position.y;
                    }
                }
                if (shootTowardPlayer)
                {   //  Normal
                    Vector3 diff = gameObject.transform.position - player.gameObject.transform.position;
                    // Angle of the shooter position minus the player position. For example, a
                    // player directly below gives diff (0, +d) and 90 degrees.
                    float angle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
                    newProjectile.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                }
                if (shootBehind)
                {   //  Flip!
                    // Applied last and absolute, so it replaces any rotation set by
                    // shootTowardPlayer.
                    newProjectile.transform.rotation = Quaternion.AngleAxis(180, Vector3.forward);
                }
            }
        }
    }
}
