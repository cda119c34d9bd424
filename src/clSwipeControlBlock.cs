using UnityEngine;

/// <summary>
/// Base of the blocks shown in a swipe control.
/// </summary>
public class clSwipeControlBlock : MonoBehaviour
{
}
