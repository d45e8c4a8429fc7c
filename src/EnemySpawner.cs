/*
 * Spawns one mouse, one bird and one mole each second at random spawn points, and raises the hp
 * given to new spawns as the timer advances. GetSpawnPoint writes the chosen position into the
 * spawnLocation field, which the next Instantiate reads, so each pick must come right before its
 * spawn.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    [SerializeField] private Mouse mouseEnemy;
    [SerializeField] private Bird birdEnemy;
    [SerializeField] private Mole moleEnemy;
    private Vector2 spawnLocation;
    [SerializeField] private List<GameObject> spawnPointGround;
    [SerializeField] private List<GameObject> spawnPointAir;
    [SerializeField] private List<GameObject> spawnPointMole;
    float hpMouse = 1;
    float baseAtkMouse = 1;
    float speedMouse = 5;
    float hpBird = 1;
    float baseAtkBird = 1;
    float speedBird = 2;
    float hpMole = 1;
    float baseAtkMole = 2;
    float speedMole;
    private Timer timerScript;


    float time = 0f;
    float delay = 1f;
    float tillNextWave = 30f;
    float newTime;
    // Start is called before the first frame update
    void Start()
    {
        timerScript = FindFirstObjectByType<Timer>();
    }

    // Update is called once per frame
    void Update()
    {
        SpawnPoint();
        IncreaseMonsterHp();
    }
    private void SpawnPoint()
    {
        // A wave comes once more than delay (1 second) has passed since time, the last wave's
        // start.
        if (delay + time < Time.time)
        {
            GetSpawnPoint(spawnPointGround, spawnLocation);
            Mouse spawnedMouse = Instantiate(mouseEnemy, spawnLocation, Quaternion.identity);
            spawnedMouse.EntityBasic(hpMouse, speedMouse, baseAtkMouse);

            GetSpawnPoint(spawnPointAir, spawnLocation);
            Bird spawnedBird = Instantiate(birdEnemy, spawnLocation, Quaternion.identity);
            spawnedBird.EntityBasic(hpBird, speedBird, baseAtkBird);

            GetSpawnPoint(spawnPointMole, spawnLocation);
            Mole spawnedMole = Instantiate(moleEnemy, spawnLocation, Quaternion.identity);
            spawnedMole.EntityBasic(hpMole, speedMole, baseAtkMole);

            time = Time.time;
        }
    }

    private Vector2 GetSpawnPoint(List<GameObject> list, Vector2 spawnPoint)
    {
        // Integer Range excludes Count, so any entry can be picked; each list needs at least one
        // point or the index throws.
        int randomNumber = Random.Range(0, list.Count);
        spawnLocation = list[randomNumber].transform.position;
        return spawnPoint;
    }
    private void IncreaseMonsterHp()
    {
        // Every 30 units of timerValue since the last raise, mouse and bird hp grow by 20% and
        // mole hp by 10%: mouse hp goes 1, 1.2, 1.44. Attack and speed are never scaled.
        if (timerScript.timerValue >= newTime + tillNextWave)
        {

            hpBird *= 1.2f;
            hpMouse *= 1.2f;
            hpMole *= 1.1f;

            newTime = timerScript.timerValue;
        }
    }
}
