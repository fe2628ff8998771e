/*
 * Keeps a rage value between -100 and 100 and maps it to a state from -3 to 3 in bands of 25. It
 * exposes itself through instance, which is set by the last one to wake. The value cools by
 * `cooling` per second whenever the GunHead on "Gun" is not shooting, and addRage raises it. Every
 * frame the current state is added to Score.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class RageManager : MonoBehaviour {

    public static RageManager instance = null;

    private float maxRage = 100;
    public float startingRage;
    public float rageIncrement = 1;
    public float currentRage;
    public int state;
    public bool firstTime = true;
    public GunHead player;
    public float cooling = 1f;
    public float Score;

    void Awake()
    {
        player = GameObject.Find("Gun").GetComponent<GunHead>();
        instance = this;
    }

	void Start () {
        currentRage = startingRage;
    }
	
	// Update is called once per frame
    void Update()
    {
        if (firstTime && currentRage > 0)
        {
            firstTime = false;
        }
        // Cooling runs only while not shooting, so rage can drift below zero. While shooting, any
        // negative rage snaps back to 0.
        if (!player.isShooting)
        {
            currentRage -= cooling * Time.deltaTime;

        }else if (currentRage < 0)
        {
            currentRage = 0;

        }
        if (currentRage > maxRage)
        {
            currentRage = maxRage;
        }
        else if (currentRage < -maxRage)
        {
            currentRage = -maxRage;
        }
        else if (25 <= currentRage && currentRage < 50)
        {
            state = 1;
        }
        else if (50 <= currentRage && currentRage < 75)
        {
            state = 2;
        }
        else if (75 <= currentRage)
        {
            state = 3;
        }
        else if (-25 >= currentRage && currentRage > -50)
        {
            state = -1;
        }
        else if (-50 >= currentRage && currentRage > -75)
        {
            state = -2;
        }
        else if (-75 >= currentRage)
        {
            state = -3;
        }
        else{
            state = 0;
        }
        // Score changes once per frame. Three frames in state 2 add 6, and frames in negative
        // states subtract.
        Score += state;
    }

    public void addRage()
    {
        Debug.Log("Test");
        currentRage += rageIncrement;
    }
    public void addRage(float customIncrement)
    {
        currentRage += customIncrement;
    }
}
