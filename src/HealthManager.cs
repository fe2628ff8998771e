/*
 * Keeps the player's lives, starting at startingHealth. Once they reach zero, it freezes movement,
 * disables the child "Gun" GunHead and calls GameOver.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HealthManager : MonoBehaviour
{
    public int startingHealth = 3;
    public int currentHealth;
    PlayerController plyr;
    GameObject gunHead;


    // Use this for initialization
    void Awake()
    {
        currentHealth = startingHealth;
        plyr = gameObject.GetComponent<PlayerController>();
        gunHead = gameObject.transform.Find("Gun").gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        // This check runs every frame, so GameOver is called on each frame while health stays at
        // zero or below.
        if (currentHealth <= 0)
        {
            plyr.canMove = false;
            gunHead.GetComponent<GunHead>().enabled = false;
            GameManager.instance.GameOver();
        }
    }

    public void LoseLife()
    {
        currentHealth -= 1;
    }

    public int GetCurrentHealth()
    {
        return currentHealth;
    }
}
