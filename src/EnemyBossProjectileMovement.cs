/*
 * Moves a boss projectile each frame along the offset from its root to its EnemyProjectile child,
 * at projectileSpeed units per second. It can turn about z to curve the path, working out the
 * direction again from the rotated child. Turning stops either inside a fixed 170 to 190 degree
 * window in specific mode or at a zAngleLimit bound. After about six seconds it destroys the child
 * and itself.
 */
using UnityEngine;

public class EnemyBossProjectileMovement : MonoBehaviour
{
    public float projectileSpeed = 0.5f;
    private float projectileLifetime = 6;
    public bool projectileArcs = false;
    public bool projectileArcsUpward = true;
    public float projectileArcSpeed = 40f;
    public float zAngleLimit = 170;
    private Transform projectileBody;
    private Vector3 projectileDirection;
    public bool zAngleMustBeSmaller = false;
    public bool specific = false;

    // Start is called before the first frame update
    void Start()
    {
        projectileBody = GetComponentInChildren<Transform>().Find("EnemyProjectile");
        projectileDirection = projectileBody.transform.position - transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        //  X and Y Movement
        Vector3 pos = transform.position + projectileDirection.normalized * projectileSpeed * Time.deltaTime;
        transform.position = pos;
        //  Arcs
        if (projectileArcs)
        {   //  Specific
            if (specific)
            {
                // Turning continues until z is within 10 degrees of 180.
                if (transform.localRotation.eulerAngles.z > 190f || transform.localRotation.eulerAngles.z < 170f)
                {
                    if (projectileArcsUpward)
                    {   //  Up
                        transform.Rotate(0f, 0f, Time.deltaTime * projectileArcSpeed);
                    }
                    else
                    {   //  Down
                        transform.Rotate(0f, 0f, -Time.deltaTime * projectileArcSpeed);
                    }
                }
            }   //  Z angle based
            else if (zAngleMustBeSmaller && zAngleLimit > transform.localRotation.eulerAngles.z || zAngleMustBeSmaller == false && zAngleLimit < transform.localRotation.eulerAngles.z - 360)
            {
                if (projectileArcsUpward)
                {   //  Up
                    transform.Rotate(0f, 0f, Time.deltaTime * projectileArcSpeed);
                }
                else
                {   //  Down
                    transform.Rotate(0f, 0f, -Time.deltaTime * projectileArcSpeed);
                }
            }
            projectileDirection = projectileBody.transform.position - transform.position;
        }
        //  Destroy
        if (projectileLifetime > 0)
        {   //  Automatic
            projectileLifetime -= Time.deltaTime;
        }
        else
        {   //  Destroy
            Destroy(projectileBody.gameObject);
            Destroy(gameObject);
        }
    }
}
