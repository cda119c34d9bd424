using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pool of track objects. Each pooled object gets its index as id; free ones wait at the default
/// position off the track.
/// </summary>
public class clEnemyFactory : MonoBehaviour
{
    public static readonly Vector3 cDEFAULT_ENEMY_POSITION = new Vector3(0, -1000, -1000);

    public clEnemyBase[] enemies;

    private int lastGUID;

    void Awake()
    {
        for (int i = 0; i < enemies.Length; i++)
            enemies[i].id = i;
    }

    public int GetNewGUID()
    {
        return ++lastGUID;
    }

    /// <summary>
    /// A random free object whose difficulty level lies between the two, or null when none is free.
    /// </summary>
    public clEnemyBase mGetAvailableEnemy(int aMinLevel, int aMaxLevel)
    {
        List<clEnemyBase> candidates = new List<clEnemyBase>();
        foreach (clEnemyBase enemy in enemies)
            if (enemy.IsAvailable() && enemy.enemyDifficultyLevel >= aMinLevel && enemy.enemyDifficultyLevel <= aMaxLevel)
                candidates.Add(enemy);
        return candidates.Count == 0 ? null : candidates[Random.Range(0, candidates.Count)];
    }
}
