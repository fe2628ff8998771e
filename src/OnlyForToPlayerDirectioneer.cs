using UnityEngine;

/// <summary>
/// Steering target for EnemyMovement. It eases its angle toward the player, then spins until it
/// touches the player.
/// </summary>
public class OnlyForToPlayerDirectioneer : MonoBehaviour
{
    private GameObject player;
    public GameObject objectFather;
    private float angle;
    private bool isOverPlayer;
    private float toPlayerTurnSpeedNotTurningBack = 0.01f;
    public float toPlayerTurnSpeed = 10f;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        Vector3 diff = gameObject.transform.position - player.gameObject.transform.position;
        angle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
    }

    // Update is called once per frame
    void Update()
    {
        if (objectFather.gameObject.GetComponent<EnemyMovement>().isTurningBackToPlayer == false)
        {   //  FIRST THING IS TO TURN TO A DIFFERENT DIRECTION
            Vector3 diff = gameObject.transform.position - player.gameObject.transform.position;
            // The lerp factor is per frame, not per second: each frame moves 1% of the remaining
            // angle.
            angle = Mathf.LerpAngle(angle, Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg, toPlayerTurnSpeedNotTurningBack);
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
            // Latched before turning back, so the turn direction stays fixed for that whole turn.
            isOverPlayer = player.gameObject.transform.position.y > gameObject.transform.position.y;
        }
        else
        {   //  THEN TURN TO THE PLAYER'S Y AXIS
            if (isOverPlayer)
            {   //  UP
                transform.Rotate(Vector3.forward * Time.deltaTime * -toPlayerTurnSpeed);  //  !!! works on Z axis! proper rotation for 2D
            }
            else
            {   //  DOWN
                transform.Rotate(Vector3.forward * Time.deltaTime * toPlayerTurnSpeed);  //  !!! works on Z axis! proper rotation for 2D
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {   //  COLLISION FUNCTIONS
        if (other.tag == "Player" && objectFather.gameObject.GetComponent<EnemyMovement>().isTurningBackToPlayer == true)
        {   //  STOP TURNING BACK!!!!!!!!!!!!!!!!!!!!!
            objectFather.gameObject.GetComponent<EnemyMovement>().isTurningBackToPlayer = false;
        }
    }
}
