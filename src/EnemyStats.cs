/*
 * Destroys its object once enemyLifepoints reaches zero or less, and ends the level through
 * GameManager when bossFatherObject is named BossWaitress.
 */
using UnityEngine;

public class EnemyStats : MonoBehaviour
{
    public int enemyLifepoints = 1;
    public GameObject bossFatherObject;
    private float timer = 3;

    // Update is called once per frame
    void Update()
    {
        if (enemyLifepoints <= 0)
        {
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame, so this check still runs.
            if (bossFatherObject != null)
            { 
                if (bossFatherObject.gameObject.name == "BossWaitress")
                {
                    GameManager.instance.LevelEnded();
                }
                
            }
        }
    }
}
