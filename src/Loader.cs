/*
 * Creates the gameManager prefab only when no GameManager instance exists yet.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loader : MonoBehaviour {

    public GameObject gameManager;


    void Awake () {


        if (GameManager.instance == null)
        {
            Instantiate(gameManager);
        }


	}
}
