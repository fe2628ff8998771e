/*
 * Fires the player's projectile while Fire1 is held and the shot delay has run out. Each shot
 * feeds RageManager, plays the shot sound, and rescales the projectile object for the current rage
 * state. It then clones the projectile with this gun as its origin and sets a shorter delay at
 * higher states. StopShooting clears the flag that Start sets, which blocks firing while the delay
 * countdown keeps running.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunHead : MonoBehaviour
{
    public GameObject projectile;
    public AudioClip shootAudio;
    public int maxOnScreen = 1;
    public float fireRate = 1;
    public float distance = 1;
    public bool isShooting;


    private float shotDelay = 1;
    /// <summary>
    /// Base delay between shots. The rage state scales it down by up to half.
    /// </summary>
    public float shotDelayMemory = 1;
    public Vector3 projectileScale;
    private bool shooting;
    private Vector3 scale;

    // Start is called before the first frame update
    void Start()
    {
        shooting = true;
        shotDelay = shotDelayMemory;
        scale = projectileScale;
    }

    // Update is called once per frame
    void Update()
    {
        if (shotDelay > 0)
        {
            shotDelay -= Time.deltaTime;
        }
        else
        {
            if (Input.GetButton("Fire1") && shooting)
            {
                if (projectile != null)
                {
                    // After the first time, firing while the state is below zero adds three times
                    // the usual increment.
                    if (!RageManager.instance.firstTime && RageManager.instance.state < 0)
                    {
                        RageManager.instance.addRage(RageManager.instance.rageIncrement * 3);
                    }
                    else
                    {
                        RageManager.instance.addRage();
                    }
                    isShooting = true;
                    SoundManager.instance.PlaySFX(shootAudio);


                    switch (RageManager.instance.state)
                    {
                        case 1:
                            // The projectile object's own scale moves halfway toward the target on
                            // each shot, so it converges over several shots. With scale.x 1 at
                            // state 3, x goes 1, 1.5, 1.75 and on toward 2. The z scale is set to
                            // 0.
                            projectile.transform.localScale = new Vector3(Mathf.Lerp(projectile.transform.localScale.x, scale.x * 1.3f, 0.5f), Mathf.Lerp(projectile.transform.localScale.y, scale.y * 1.3f, 0.5f), 0);
                            break;
                        case 2:
                            projectile.transform.localScale = new Vector3(Mathf.Lerp(projectile.transform.localScale.x, scale.x * 1.6f, 0.5f), Mathf.Lerp(projectile.transform.localScale.y, scale.y * 1.6f, 0.5f), 0);
                            break;
                        case 3:
                            projectile.transform.localScale = new Vector3(Mathf.Lerp(projectile.transform.localScale.x, scale.x * 2f, 0.5f), Mathf.Lerp(projectile.transform.localScale.y, scale.y * 2f, 0.5f), 0);
                            break;
                        default:
                            projectile.transform.localScale = new Vector3(Mathf.Lerp(projectile.transform.localScale.x, scale.x, 0.5f), Mathf.Lerp(projectile.transform.localScale.y, scale.y, 0.5f), 0);
                            break;

                    }


                    GameObject newProjectile = Instantiate(projectile, transform.position, transform.rotation);
                    // Projectile measures its travel distance from this gun, so the reference is
                    // set right after cloning.
                    newProjectile.GetComponent<Projectile>().gun = gameObject;

                    switch (RageManager.instance.state)
                    {
                        case 1:
                            shotDelay = shotDelayMemory * .9f;
                            break;
                        case 2:
                            // With shotDelayMemory 1, state 2 waits 0.7 seconds before the next
                            // shot.
                            shotDelay = shotDelayMemory * .7f;
                            break;
                        case 3:
                            shotDelay = shotDelayMemory * .5f;
                            break;
                        default:
                            shotDelay = shotDelayMemory;
                            break;

                    }
                }
            }
            else
            {
                // Cleared only once the delay has run out and the button is up. During the
                // countdown, isShooting keeps its last value.
                isShooting = false;
            }
        }
    }

    public void StopShooting()
    {
        shooting = false;
    }
}
