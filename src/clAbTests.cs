using UnityEngine;

/// <summary>
/// The player's A/B test groups, each drawn at random once and kept.
/// </summary>
public class clAbTests
{
    private static int bigAndMoreObstaclesGroup = -1;

    public static bool BigAndMoreObstacles()
    {
        if (bigAndMoreObstaclesGroup == -1)
            bigAndMoreObstaclesGroup = Random.Range(0, 2);
        return bigAndMoreObstaclesGroup == 1;
    }
}
