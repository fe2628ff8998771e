/*
 * Moves the player's projectile right in world space at speed until its animator's Hit flag is
 * set. It removes the projectile once it is more than five orthographic camera sizes from its gun.
 * Damage follows the rage state: states 1, 2 and 3 give 2, 3 and 4, and any other state gives 1.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    private Animator anim;
    public GameObject gun;
    public Vector3 scale;
    public float speed = 1;
    public int damage = 1;
    private Rigidbody2D rb2d;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        rb2d = GetComponent<Rigidbody2D>();
        scale = transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        if (!anim.GetBool("Hit"))
        {
            rb2d.velocity = Vector2.right * speed;
        }

        // With an orthographic size of 5, the projectile is removed beyond 25 units from the gun.
        if (Vector2.Distance(gun.transform.position, transform.position) > Camera.main.orthographicSize * 5)
        {
            Destroy(gameObject);
        }
        

        if(RageManager.instance.state == 1)
        {
            damage = 2;
        } else if (RageManager.instance.state == 2)
        {
            damage = 3;
        } else if (RageManager.instance.state == 3)
        {
            damage = 4;
        }
        else
        {
            damage = 1;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Damage")
        {
            // The struck collider must carry EnemyStats. The projectile is not destroyed here; it
            // stays in place with Hit set.
            collision.gameObject.GetComponent<EnemyStats>().enemyLifepoints = collision.gameObject.GetComponent<EnemyStats>().enemyLifepoints - damage;
            anim.SetBool("Hit", true);
            rb2d.velocity = Vector2.zero;
        }
        else if (collision.tag == "EliminateBullet")
        {
            DestroyProjectile();
        }
    }

    public void DestroyProjectile()
    {
        Destroy(gameObject);
    }
}
