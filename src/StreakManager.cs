/*
 * Keeps a streak count in the Animator's Counter integer and shows it in a Text as x followed by
 * the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class StreakManager : MonoBehaviour
{
    public void resetStreak()
    {
        GetComponent<Animator>().SetBool("Reset", true);
        GetComponent<Animator>().SetInteger("Counter", 0);
    }

    public void updateStreak(int i)
    {
        // The text is written before Counter changes, so it shows the previous value. With Counter
        // 3, incrementStreak(1) displays x3 and stores 4.
        GetComponent<Text>().text = "x"+GetComponent<Animator>().GetInteger("Counter");
        GetComponent<Animator>().SetInteger("Counter",i);
    }

    public void incrementStreak(int i)
    {       
        GetComponent<Animator>().SetInteger("Incrementor", GetComponent<Animator>().GetInteger("Counter"));
        updateStreak(i+GetComponent<Animator>().GetInteger("Incrementor"));
        GetComponent<Animator>().SetInteger("Incrementor",0);
        GetComponent<Animator>().SetBool("Reset", false);
    }
}
