/*
 * Moves an enemy left at movementSpeed while the player's RageManager state is zero or more, and
 * makes it chase when the state drops below zero. During the chase it tracks which side of the
 * player it is on. Each time the player crosses over, it raises isTurningBackToPlayer and heads
 * for toPlayerDirectioner instead of the chase objective, until OnlyForToPlayerDirectioneer clears
 * the flag on contact with the player.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
    public float movementSpeed = 50f;
    public float followSpeed = 50f;
    private bool canShoot = true;
    private GameObject player;
    private GameObject chaseObjective;
    private bool isAtPlayerLeft; //  it tells if the player is at the enemy's left
    public bool isTurningBackToPlayer;
    public Transform toPlayerDirectioner;
    private bool passing = false;  //  it's to avoid destruction as soon as they go live

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        chaseObjective = GameObject.FindGameObjectWithTag("EnemiesChaseObjective");
        // Equal x counts as the enemy being left of the player.
        if (player.transform.position.x >= transform.position.x)
        {
            isAtPlayerLeft = true;
        }
        passing = false;
    }
    void Update()
    {
        canShoot = player.gameObject.GetComponent<RageManager>().state >= 0;
        if (canShoot)
        {   //  Calma
            float move = -movementSpeed * Time.deltaTime;
            this.transform.Translate(move, 0, 0);
        }
        else
        {   //  Chase Mode
            if (isAtPlayerLeft == true)
            {
                if (player.transform.position.x < transform.position.x)
                {
                    isTurningBackToPlayer = true;
                    isAtPlayerLeft = false;
                }
            }
            // This is not an else. After the first block flips the flag, the player is already
            // left of the enemy, so this block does not undo the flip.
            if (isAtPlayerLeft == false)
            {
                if (player.transform.position.x >= transform.position.x)
                {
                    isTurningBackToPlayer = true;
                    isAtPlayerLeft = true;
                }
            }
            //  Chase
            if (isTurningBackToPlayer == false)
            {
                transform.position = Vector3.MoveTowards(transform.position, chaseObjective.transform.position, followSpeed * Time.deltaTime);
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, toPlayerDirectioner.transform.position, followSpeed * Time.deltaTime);
            }
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        // The first trigger exit from any collider only arms this. Only exits after it, from a
        // collider tagged Screen Boundaries, destroy the enemy.
        if (passing)
        {
            if (other.tag.Equals("Screen Boundaries"))
            {
                Destroy(gameObject);
            }
        }
        else
        {
            passing = true;
        }
    }
}
