/*
 * Keeps the boss dormant with its EnemyBody collider off until timeBeforeBossActivation seconds
 * pass. Then it enables the collider and walks the boss along x toward a target taken from two
 * reference points under the main camera. Each frame it copies its active flag into
 * EnemyBossShootingBehaviour. While that component raises attackIndex1_mustMove, the boss sweeps
 * from ForBossReference1 to ForBossReference2 and back at attackIndex1_MovementSpeed, then sets
 * attackIndex1_endAttack to close the attack.
 */
using UnityEngine;

public class EnemyBossMovement : MonoBehaviour
{
    public float movementSpeed = 1f;
    public float timeBeforeBossActivation = 180;
    private float movementSpeedMemory;
    private GameObject camera;
    private Transform forBossReference1;
    private Transform forBossReference2;
    private float xPositionInScene;
    private bool fromPosition1To2 = true;
    public GameObject enemyShootingBehaviour;
    private bool bossIsActive;

    // Start is called before the first frame update
    void Start()
    {   //  Camera and Reference Values Setup
        camera = GameObject.FindGameObjectWithTag("MainCamera");
        // GetComponentInChildren<Transform> returns the camera's own Transform first, so Find
        // looks among the camera's direct children and the references move with the camera.
        forBossReference1 = camera.gameObject.GetComponentInChildren<Transform>().Find("ForBossReference1");
        forBossReference2 = camera.gameObject.GetComponentInChildren<Transform>().Find("ForBossReference2");
        xPositionInScene = forBossReference1.transform.position.x;
        fromPosition1To2 = true;
        //  Others Setup
        movementSpeedMemory = movementSpeed;
        bossIsActive = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (bossIsActive)
        {   //  Body Activation
            gameObject.transform.Find("EnemyBody").GetComponent<Collider2D>().enabled = true;
            //  Special Movements
            if (enemyShootingBehaviour.gameObject.GetComponent<EnemyBossShootingBehaviour>().attackIndex1_mustMove)
            {
                // The target is chosen from the flag before the flag is updated below, so a flip
                // takes effect on the next frame. The checks treat ForBossReference2 as lying left
                // of ForBossReference1.
                if (fromPosition1To2)
                {
                    xPositionInScene = forBossReference2.transform.position.x;
                }
                else 
                {
                    xPositionInScene = forBossReference1.transform.position.x;
                }
                if (transform.position.x <= forBossReference2.transform.position.x && fromPosition1To2)
                {
                    fromPosition1To2 = false;
                } 
                if (transform.position.x >= forBossReference1.transform.position.x && fromPosition1To2 == false)
                {
                    fromPosition1To2 = true;
                    // Finishing the return leg tells the shooting component to end attack 1, which
                    // clears attackIndex1_mustMove there.
                    enemyShootingBehaviour.gameObject.GetComponent<EnemyBossShootingBehaviour>().attackIndex1_endAttack = true;
                }
                movementSpeed = enemyShootingBehaviour.gameObject.GetComponent<EnemyBossShootingBehaviour>().attackIndex1_MovementSpeed;
            }
            else
            {
                // movementSpeedMemory holds the inspector speed captured in Start, and it restores
                // that speed after the sweep's own speed.
                movementSpeed = movementSpeedMemory;
            }
            //  Basic Movement
            if (xPositionInScene > gameObject.transform.position.x)
            {
                float move = movementSpeed * Time.deltaTime;
                transform.Translate(move, 0, 0);
            }
            else
            {
                float move = -movementSpeed * Time.deltaTime;
                transform.Translate(move, 0, 0);
            }
        }
        else
        {   //  Body Activation
            gameObject.transform.Find("EnemyBody").GetComponent<Collider2D>().enabled = false;
            timeBeforeBossActivation -= Time.deltaTime;
            if (timeBeforeBossActivation <= 0)
            {
                bossIsActive = true;
            }
        }
        //  Boss Activation in Boss Shooting Behaviour
        enemyShootingBehaviour.gameObject.GetComponent<EnemyBossShootingBehaviour>().bossIsActive = bossIsActive;
    }
}
