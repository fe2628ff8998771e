// The engine's part: loads a scene and runs the game frame by frame on typed input, one line at a
// time: "SECONDS [WORD ...] [click:NAME]" holds each WORD as a button for that much game time, and
// first clicks the button object NAME (the rest of the line) once.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Reads commands until input ends or the game quits, and each frame they run advances game
    /// time by a fixed 0.02 s. For the line "1.5 A B click:Play", the click happens first, then A
    /// and B are held for Math.Round(1.5 / 0.02) = 75 frames.
    /// </summary>
    public static void Main(string[] args)
    {
        // The builders must be registered before LoadScene, which builds the scene at once here
        // because no frame is running yet.
        Scenes.Register();
        SceneManager.sceneLoaded += scene => Console.WriteLine("scene " + scene.name);
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "Menu");
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            // Everything after "click:" is the button's name; without it, the whole line is words.
            int click = line.Contains("click:") ? line.IndexOf("click:") : line.Length;
            string[] words = line.Substring(0, click).Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A blank line, or one whose first word is not a number, is skipped whole, click
            // included.
            if (words.Length > 0 && float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            {
                Click(line.Substring(click).Replace("click:", "").Trim());
                Run(seconds, words.Skip(1).ToArray());
            }
        }
        if (Application.hasQuit)
        {
            Console.WriteLine("quit");
        }
    }

    // An inactive or non-interactable button takes no click.
    static void Click(string name)
    {
        // Find sees only active objects, and the bool test on the Button also rejects a missing
        // component.
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        if (button && button.interactable)
        {
            button.onClick();
        }
    }

    static void Run(float seconds, string[] buttons)
    {
        // The new set replaces the one from the previous line, so a line with only a number
        // releases every button.
        Input.Hold(buttons);
        // The frame count is rounded: 1 second gives 50 frames, and anything under half a frame
        // gives none. A quit stops the line early.
        for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime) && !Application.hasQuit; frame++)
        {
            Engine.Step();
            // The game-over animation's event, which nothing in the scripts calls.
            if (GameObject.Find("Level Text")?.GetComponent<Text>().text == "Game Over" && !GameObject.Find("Restart Button"))
            {
                // This is sent every frame while the text reads Game Over and no active Restart
                // Button exists, so it stops once such a button is shown.
                GameManager.instance.gameObject.SendMessage("ActivateGameOverButtons");
            }
            // This is keyed to the global frame count, so a status line comes every 50 frames (one
            // second of game time), whatever line is running.
            if (Time.frameCount % 50 == 0)
            {
                Console.WriteLine(Status());
            }
        }
    }

    static string Status()
    {
        string status = "t=" + Time.time.ToString("F0") + " " + SceneManager.GetActiveScene().name;
        GameObject player = GameObject.Find("Player");
        // The hero's part is written only while an active Player exists, and it then expects the
        // Level scene's parts, such as Level Text and a RageManager instance.
        if (player)
        {
            RageManager rage = RageManager.instance;
            EnemyBossShootingBehaviour boss = UnityEngine.Object.FindObjectsOfType<EnemyBossShootingBehaviour>().FirstOrDefault();
            int shots = UnityEngine.Object.FindObjectsOfType<Projectile>().Length + UnityEngine.Object.FindObjectsOfType<EnemyProjectileMovement>().Length + UnityEngine.Object.FindObjectsOfType<EnemyBossProjectileMovement>().Length;
            status += " hero=" + player.transform.position + " lives=" + player.GetComponent<HealthManager>().currentHealth
                + " rage=" + rage.currentRage.ToString("F1") + " state=" + rage.state + " score=" + rage.Score
                + " enemies=" + UnityEngine.Object.FindObjectsOfType<EnemyMovement>().Length + " shots=" + shots
                + " boss=" + (boss ? boss.GetComponent<EnemyStats>().enemyLifepoints + (boss.bossIsActive ? " active" : " waiting") : "gone")
                + " text=\"" + GameObject.Find("Level Text").GetComponent<Text>().text + "\"";
        }
        CutscenesManager cutscenes = UnityEngine.Object.FindObjectsOfType<CutscenesManager>().FirstOrDefault();
        if (cutscenes && cutscenes.cutsceneText)
        {
            status += " cutscene=" + cutscenes.index + " text=\"" + cutscenes.cutsceneText.text + "\"";
        }
        return status;
    }
}
