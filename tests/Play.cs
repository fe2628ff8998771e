using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

// The engine's state is static, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes and runs frames with buttons held, as the example does.
/// </summary>
static class Play
{
    static Play()
    {
        Scenes.Register();
    }

    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
    }

    public static void Frames(float seconds, params string[] buttons)
    {
        Input.Hold(buttons);
        for (int frame = 0; frame < System.Math.Round(seconds / Time.deltaTime); frame++)
        {
            Engine.Step();
        }
    }

    public static T[] All<T>() where T : Object => Object.FindObjectsOfType<T>();

    public static GameObject Enemy(float x, float y)
    {
        return Object.Instantiate(All<SpawnManager>()[0].enemy, new Vector3(x, y), Quaternion.identity);
    }

    public static string Logged(System.Action action)
    {
        TextWriter console = System.Console.Out;
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        action();
        System.Console.SetOut(console);
        return log.ToString();
    }
}
