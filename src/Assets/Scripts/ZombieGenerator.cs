/*
 * Spawns the Zombie prefab here on a countdown of unpaused frames, facing left or right at random,
 * with spawns coming faster over time.
 */
using UnityEngine;

public class ZombieGenerator : MonoBehaviour
{
    public GameObject Zombie;
    int timeToSpawn;
    int timeModifier;
    int turn;
    int turning;
    // Start is called before the first frame update
    void Start()
    {
        timeToSpawn = 100;
        timeModifier = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (!GameObject.Find("GameController").GetComponent<GameController>().paused)
        {
            timeToSpawn = timeToSpawn - 1;
            if (timeToSpawn <= 0)
            {
                turn = Random.Range(1, 3);
                if (turn == 1)
                {
                    turning = 0;
                }
                else { turning = 180; }
                // Gaps run 100 frames, then 300, 298, 296 and so on; timeModifier caps at 100, so
                // the gap never falls below 200.
                timeToSpawn = 300 - timeModifier;
                Instantiate(Zombie, transform.position, Quaternion.Euler(0, turning, 0));
                if (timeModifier < 100)
                {
                    timeModifier = timeModifier + 2;
                }
            }
        }
    }
}
