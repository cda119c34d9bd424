using UnityEngine;

/// <summary>
/// The player's stone. Its own code is not part of these scripts; obstacles only keep a reference.
/// </summary>
public class clJumper : MonoBehaviour
{
}
