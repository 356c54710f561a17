/*
 * Spawns level chunks endlessly: one in Start, then one whenever more than 13 seconds have passed,
 * each 220 units further along x. Each chunk is a prefab loaded from Resources by a difficulty
 * word plus a number. The allowed difficulty range widens and then shifts upward with elapsed
 * time.
 */
using UnityEngine;

public class InfiniteLevelManager : MonoBehaviour
{
    private float lastPartX = 0;
    private float timeSinceLastSpawn = 0;
    private float timeSinceBeginning = 0;
    public bool spawnNewTraps = true;

    // Start is called before the first frame update
    void Start()
    {
        if (spawnNewTraps) InstantiatePartOfLevel();
    }

    // Update is called once per frame
    void Update()
    {
        timeSinceLastSpawn = timeSinceLastSpawn + Time.deltaTime;
        if (timeSinceLastSpawn > 13 && spawnNewTraps)
        {
            // Time is added only at spawn time, so difficulty sees the time up to the last spawn,
            // not the current time.
            timeSinceBeginning = timeSinceBeginning + timeSinceLastSpawn;
            InstantiatePartOfLevel();
            timeSinceLastSpawn = 0;
        }
    }

    GameObject GetResource()
    {
        // The int overload excludes 7 and gives 1 to 6; clamping 6 to 5 makes variant 5 twice as
        // likely as the others.
        float levelNumber = Random.Range(1, 7);
        int difficultyScale = getDifficulty();
        if (levelNumber > 5) levelNumber = 5;
        string difficulty = "easy";
        switch (difficultyScale)
        {
            case 0:
                difficulty = "easy";
                break;
            case 1:
                difficulty = "medium";
                break;
            case 2:
                difficulty = "hard";
                break;
            default:
                difficulty = "medium";
                break;
        }

        return Resources.Load<GameObject>("InfiniteLevel/" + difficulty + levelNumber);
    }

    int getDifficulty()
    {
        int maxDifficulty;
        if (timeSinceBeginning > 90) maxDifficulty = 3;
        else if (timeSinceBeginning > 30) maxDifficulty = 2;
        else maxDifficulty = 1;

        int minDifficulty;
        if (timeSinceBeginning > 360) minDifficulty = 2;
        else if (timeSinceBeginning > 180) minDifficulty = 1;
        else minDifficulty = 0;


        // The upper bound is exclusive: up to 30 s this gives only 0 (easy), after 90 s it gives 0
        // to 2, and after 360 s only 2 (hard).
        return Random.Range(minDifficulty, maxDifficulty);
    }

    void InstantiatePartOfLevel()
    {
        lastPartX = lastPartX + 220;
        Instantiate(GetResource(), new Vector3(lastPartX, 0, 0), Quaternion.identity);
    }
}
