using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out pooled track objects during a run, following the difficulty levels of clLevelDefs, and
/// runs the logic of the active ones each frame.
/// </summary>
public class clEnemyDispenser : MonoBehaviour
{
    /// <summary>
    /// How far ahead of the main camera, along Z, a new object is placed.
    /// </summary>
    public const int cDISPENSE_DISTANCE_Z = 150;

    private readonly List<clEnemyBase> activeEnemies = new List<clEnemyBase>();
    private bool isRunning;
    private int levelIdx;
    private float levelElapsedTime;
    private float timeToNewEnemy;

    /// <summary>
    /// Kills the active objects and starts at the first difficulty level.
    /// </summary>
    public void mStartNewRun()
    {
        foreach (clEnemyBase enemy in activeEnemies.ToArray())
            enemy.Kill();
        levelIdx = 0;
        levelElapsedTime = 0;
        timeToNewEnemy = 0;
        isRunning = true;
    }

    public void NotifyEnemyHasBeenKilled(int id)
    {
        activeEnemies.RemoveAll(e => e.id == id);
    }

    void Update()
    {
        if (!isRunning)
            return;

        foreach (clEnemyBase enemy in activeEnemies.ToArray())
            enemy.Process();

        // The next level comes once this one has lived its time, while there is one.
        levelElapsedTime += Time.deltaTime;
        if (levelElapsedTime >= clLevelDefs.Levels[levelIdx].difficultyLevelTimeToLive && levelIdx + 1 < clLevelDefs.Levels.Length)
        {
            levelIdx++;
            levelElapsedTime = 0;
        }
        clLevelDefs.clDifficultyDef level = clLevelDefs.Levels[levelIdx];

        timeToNewEnemy -= Time.deltaTime;
        if (timeToNewEnemy > 0 || activeEnemies.Count >= level.maxEnemyCount)
            return;

        clEnemyBase newEnemy = clGameRefs.pEngine.pScript.enemyFactory.mGetAvailableEnemy(level.minEnemyLevelAllowed, level.maxEnemyLevelAllowed);
        if (newEnemy == null)
            return;
        newEnemy.Init();
        newEnemy.StartEnemy((int)clGameRefs.pMainCamera.pTransform.position.z + cDISPENSE_DISTANCE_Z, 0);
        activeEnemies.Add(newEnemy);
        timeToNewEnemy = level.minTimeToNewEnemy + Random.Range(0, level.rangeTimeToNewEnemy);
    }
}
