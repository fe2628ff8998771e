/*
 * Button handlers that load a scene by name, or log and quit the application.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class MenuScene : MonoBehaviour {

    public void LoadScene(string newScene)
    {
        SceneManager.LoadScene(newScene);
    }

    public void QuitGame()
    {
        Debug.Log("Quit");
        Application.Quit();
    }

}
