// The engine's part: loads a scene and runs the game frame by frame on typed input, one line at a
// time: "SECONDS [WORD ...]" holds each WORD as a button for that much game time, or clicks the
// button object NAME for "click:NAME".
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        SceneManager.sceneLoaded += scene => Console.WriteLine("scene " + scene.name);
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "Menu");
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0 && float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            {
                Run(seconds, words.Skip(1).ToArray());
            }
        }
        if (Application.hasQuit)
        {
            Console.WriteLine("quit");
        }
    }

    public static void Run(float seconds, params string[] words)
    {
        foreach (string word in words.Where(w => w.StartsWith("click:")))
        {
            Button button = GameObject.Find(word.Substring(6))?.GetComponent<Button>();
            if (button && button.interactable)
            {
                button.onClick();
            }
        }
        Input.Hold(words.Where(w => !w.StartsWith("click:")).ToArray());
        for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime) && !Application.hasQuit; frame++)
        {
            Engine.Step();
            // The game-over animation's event, which nothing in the scripts calls.
            if (GameObject.Find("Level Text")?.GetComponent<Text>().text == "Game Over" && !GameObject.Find("Restart Button"))
            {
                GameManager.instance.gameObject.SendMessage("ActivateGameOverButtons");
            }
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
