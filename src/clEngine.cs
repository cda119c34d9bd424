using UnityEngine;

/// <summary>
/// The game's engine object, holding the scene's player, obstacle dispenser and obstacle factory.
/// </summary>
public class clEngine : MonoBehaviour
{
    public clJumper jumper;
    public clEnemyDispenser enemyDispenser;
    public clEnemyFactory enemyFactory;
}
