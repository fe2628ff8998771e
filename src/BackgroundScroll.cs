/*
 * Scrolls two background pieces left by scrollSpeed world units each frame, not scaled by frame
 * time, and recycles them. Once the leading piece's Switchpoint child reaches the left screen
 * edge, that piece jumps to where the second piece started and the two pieces swap roles.
 */
using UnityEngine;

public class BackgroundScroll : MonoBehaviour
{
    public float scrollSpeed = 1.0f;
    public float tileSizeX;
    private Vector3 startPosition1;
    private Vector3 startPosition2;
    private GameObject firstBackground;
    private GameObject secondBackground;
    private Transform switchCheck;

    private void Start()
    {
        firstBackground = gameObject.transform.Find("Background_1").gameObject;
        // Only the current leading piece's Switchpoint is watched, and it is looked up again after
        // each swap.
        switchCheck = firstBackground.transform.Find("Switchpoint");
        secondBackground = gameObject.transform.Find("Background_2").gameObject;
        startPosition1 = firstBackground.transform.position;
        startPosition2 = secondBackground.transform.position;
    }

    void Update()
    {
        if (Camera.main.WorldToScreenPoint(switchCheck.position).x <= 0)
        {
            // startPosition2 is fixed in Start, so the recycled piece always lands on the second
            // piece's original spot. Neither piece moves during this frame.
            firstBackground.transform.position = startPosition2;
            GameObject tempBackground = firstBackground;
            firstBackground = secondBackground;
            secondBackground = tempBackground;
            switchCheck = firstBackground.transform.Find("Switchpoint");
        }
        else
        {
            firstBackground.transform.position = new Vector2(firstBackground.transform.position.x - scrollSpeed, firstBackground.transform.position.y);
            secondBackground.transform.position = new Vector2(secondBackground.transform.position.x - scrollSpeed, secondBackground.transform.position.y);
        }
    }
}
