/*
 * Drives the level flow. Awake stores the static instance, finds the UI and player by name, and
 * freezes the player at (-6, 0) with the Start label shown; two seconds later SetupScene spawns
 * the spawner and lets the player move. GameOver shows the game-over screen, removes the spawn
 * manager, stops the gun and reloads the scene two seconds later. LevelEnded loads the bad or good
 * ending depending on whether the RageManager score is above zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Serializable so its fields can be edited when it is used as a field of a Unity component.
/// </summary>
[System.Serializable]
public class Cutscene
{
    public Sprite cutsceneImage;
    public string cutsceneText;
    public bool stopCutscenes;
    public string nextLevel;
    public bool showText;
    public Color textColor;
}

public class GameManager : MonoBehaviour
{
    public GameObject spawner;

    private GameObject healthBar;
    private GameObject gameOverScreen;
    private GameObject restartButton;
    private GameObject quitButton;
    private GameObject player;

    private Text levelText;

    private Canvas canvas;

    private bool settingUp;
    private bool gameOver;
    /// <summary>
    /// Set in Awake, so each reload of the scene points it at that scene's manager. EnemyStats
    /// reaches LevelEnded through it.
    /// </summary>
    public static GameManager instance = null;

    // Awake is always called before any Start functions
    void Awake()
    {
        instance = this;
        InitGame();
    }

    void InitGame()
    {
        // Unity references compare as null when unset or destroyed, so these lookups run only when
        // all four are null.
        if (!gameOverScreen && !restartButton && !quitButton && !healthBar)
        {
            healthBar = GameObject.Find("Health Bar");
            gameOverScreen = GameObject.Find("Game Over Screen");
            player = GameObject.Find("Player");
            restartButton = GameObject.Find("Restart Button");
            quitButton = GameObject.Find("Quit Button");
        }

        levelText = GameObject.Find("Level Text").GetComponent<Text>();
        player.GetComponent<PlayerController>().canMove = false;
        player.transform.position = new Vector2(-6, 0);
        player.GetComponentInChildren<GunHead>().enabled = true;
        healthBar.SetActive(false);
        restartButton.SetActive(false);
        quitButton.SetActive(false);
        levelText.text = "Start";
        // Invoke finds the method by its name string, so renaming SetupScene means changing this
        // string too.
        Invoke("SetupScene", 2.0f);
    }

    void Update()
    {
        if (gameOver)
        {

        }
    }

    public void GameOver()
    {
        gameOverScreen.SetActive(true);
        
        
        // Only the first object found with the Spawn Manager tag is destroyed.
        Destroy(GameObject.FindGameObjectWithTag("Spawn Manager"));
        
        player.GetComponent<PlayerController>().canMove = false;
        player.GetComponentInChildren<GunHead>().StopShooting();
        player.GetComponentInChildren<GunHead>().enabled = false;
        gameOver = true;
        levelText.text = "Game Over";
        Invoke("RestartGame", 2.0f);
    }
    public void LevelEnded()
    {
        healthBar.SetActive(false);
        Destroy(GameObject.FindGameObjectWithTag("Spawn Manager"));

        player.GetComponent<PlayerController>().canMove = false;
        player.GetComponentInChildren<GunHead>().StopShooting();
        player.GetComponentInChildren<GunHead>().enabled = false;
        // A score of zero or less loads the good ending.
        if (RageManager.instance.Score > 0)
        {
            SceneManager.LoadScene("BadEndScene");
        }
        else {
            SceneManager.LoadScene("GoodEndScene");
        }
    }
    public void RestartGame()
    {
        gameOver = false;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void QuitGame()
    {
        Debug.Log("Quit");
        Application.Quit();
    }

    void SetupScene()
    {
        gameOverScreen.SetActive(false);
        Instantiate(spawner);
        healthBar.SetActive(true);
        player.GetComponent<PlayerController>().canMove = true;
    }

    /// <summary>
    /// The quit button is made non-interactable before its flash starts, so its routine exits at
    /// once and only the restart text blinks.
    /// </summary>
    void ActivateGameOverButtons()
    {
        restartButton.SetActive(true);
        quitButton.SetActive(true);
        quitButton.GetComponent<Button>().interactable = false;
        StartCoroutine(FlashRoutine(restartButton.GetComponent<Button>()));
        StartCoroutine(FlashRoutine(quitButton.GetComponent<Button>()));
    }

    IEnumerator FlashRoutine(Button button)
    {

        // gameOver is checked once at the start. The loop then runs while the button stays
        // interactable, toggling the text alpha every 0.5 seconds.
        if (gameOver)
        {
            while (button.interactable)
            {
                button.GetComponentInChildren<Text>().GetComponent<CanvasRenderer>().SetAlpha(0);
                yield return new WaitForSeconds(0.5f);
                button.GetComponentInChildren<Text>().GetComponent<CanvasRenderer>().SetAlpha(100);
                yield return new WaitForSeconds(0.5f);
            }
        }
    }
}
