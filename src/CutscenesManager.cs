/*
 * Shows a list of cutscene entries one at a time. Each frame it copies the current entry's text,
 * text colour and sprite onto UI children that Start finds. It moves to the next entry when Fire1
 * is pressed or after nextTimer seconds. Update and the CutsceneTimer coroutine share index and
 * currentTimer, and both advance only through RaiseIndex. An entry marked stopCutscenes loads its
 * nextLevel scene instead of being displayed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CutscenesManager : MonoBehaviour
{
    public List<Cutscene> cutscenes;
    public Text cutsceneText;
    public Image cutsceneImage;
    public Image cutsceneTextBackground;
    public int index;
    float currentTimer;
    public float nextTimer = 5f;
    void Start()
    {
        // The paths are relative to this object. If a child is missing, Find returns null and the
        // .gameObject access throws.
        cutsceneText = gameObject.transform.Find("TextContainer/CutsceneText").gameObject.GetComponent<Text>();
        cutsceneTextBackground = gameObject.transform.Find("TextContainer/Background").gameObject.GetComponent<Image>();
        cutsceneImage = gameObject.transform.Find("ImageContainer/CutsceneImage").gameObject.GetComponent<Image>();
        
        StartCoroutine(CutsceneTimer());
    }

    // Update is called once per frame
    void Update()
    {
        // The skip happens before index is read, so the new entry shows in this same frame.
        if (Input.GetButtonDown("Fire1"))
        {
            RaiseIndex();
        }
        
        // Every frame reads cutscenes[index], so index must stay inside the list until an entry
        // with stopCutscenes moves the game to another scene.
        if (cutscenes[index].stopCutscenes)
        {
            SceneManager.LoadScene(cutscenes[index].nextLevel);
        }
        else
        {
            if (cutscenes[index].showText)
            {
                // Color alpha runs from 0 to 1, so 120 of 255 leaves the background translucent.
                cutsceneTextBackground.color = new Color(cutsceneTextBackground.color.r, cutsceneTextBackground.color.g, cutsceneTextBackground.color.b, 120f / 255f);
            }
            else
            {
                // Alpha 0 hides the background entirely for entries without text.
                cutsceneTextBackground.color = new Color(cutsceneTextBackground.color.r, cutsceneTextBackground.color.g, cutsceneTextBackground.color.b, 0f);
            }
            cutsceneText.color = cutscenes[index].textColor;
            cutsceneText.text = cutscenes[index].cutsceneText;
            cutsceneImage.sprite = cutscenes[index].cutsceneImage;
        }
    }

    /// <summary>
    /// Zeroing the timer gives the new entry a full nextTimer, whether it came from a click or from
    /// the timer.
    /// </summary>
    public void RaiseIndex()
    {
        currentTimer = 0;
        index += 1;
    }

    IEnumerator CutsceneTimer()
    {
        while(true)
        {
            // The timer counts in 0.1 steps, so with nextTimer 5 the index advances after about 50
            // ticks, roughly five seconds. RaiseIndex resets the timer, so the next pass waits
            // again.
            if (currentTimer >= nextTimer)
            {
                RaiseIndex();
            }
            else
            {
                currentTimer += .1f;
                yield return new WaitForSeconds(.1f);
            }
        }
    }
}
