/*
 * Moves an enemy projectile each frame along the offset from its root to its EnemyProjectile
 * child, at projectileSpeed units per second. When projectileArcs is set it keeps turning about z
 * at projectileArcSpeed degrees per second, so the path curves up or down. It destroys itself
 * after about six seconds.
 */
using UnityEngine;

public class EnemyProjectileMovement : MonoBehaviour
{
    public float projectileSpeed = 0.5f;
    private float projectileLifetime = 6;
    public bool projectileArcs = false;
    public bool projectileArcsUpward = true;
    public float projectileArcSpeed = 40f;
    private Transform projectileBody;
    private Vector3 projectileDirection;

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
        {
            if (projectileArcsUpward)
            {   //  Up
                transform.Rotate(0f, 0f, Time.deltaTime * projectileArcSpeed);
            }
            else
            {   //  Down
                transform.Rotate(0f, 0f, -Time.deltaTime * projectileArcSpeed);
            }
            // Recomputed after the turn so the next frame's step follows the rotated child.
            projectileDirection = projectileBody.transform.position - transform.position;
        }
        //  Destroy
        if (projectileLifetime > 0)
        {   //  Automatic
            projectileLifetime -= Time.deltaTime;
        }
        else
        {   //  Destroy
            Destroy(gameObject);
        }
    }
}
