/*
 * Every spawnRate seconds, it clones the enemy prefab at this object's x and a random y within
 * ±spawnRange, skipping spawns while the "Player" health is zero or below.
 */
using UnityEngine;


public class SpawnManager : MonoBehaviour {

    public GameObject enemy;
    public float spawnRange;
    public float spawnRate = 3.0f;
    public HealthManager playerHealth;

	void Start () {
        // The first Spawn call comes only after spawnRate seconds, so playerHealth is set on the
        // next line before it is used.
        InvokeRepeating("Spawn", spawnRate, spawnRate);
        playerHealth = GameObject.Find("Player").GetComponent<HealthManager>();
    }
	
	void Spawn()
    {
        if (playerHealth.GetCurrentHealth() <= 0)
        {
            return;
        }
        float randomY = Random.Range(-spawnRange, spawnRange);
        enemy.transform.position = new Vector2(gameObject.transform.position.x, randomY);
        Instantiate(enemy,enemy.transform.position,enemy.transform.rotation);
    }
}
