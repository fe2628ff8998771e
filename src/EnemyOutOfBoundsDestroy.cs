using UnityEngine;

public class EnemyOutOfBoundsDestroy : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Damage")
        {   //  It's the sweet spot? Then destroy collider object and it's parent (It's projectile)
            Destroy(other.transform.parent.gameObject);
            Destroy(other.gameObject);
        }
    }
}
