/*
 * Destroys this object in the first frame where neither it nor any active child has an
 * EnemyProjectileMovement.
 */
using UnityEngine;

public class TriProjectileBaseDeletion : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        int childrenProjectiles = 0;
        foreach (EnemyProjectileMovement projectile in gameObject.GetComponentsInChildren<EnemyProjectileMovement>())
        {
            childrenProjectiles++;
        }
        if (childrenProjectiles <= 0)
        {
            Destroy(gameObject);
        }
    }
}
