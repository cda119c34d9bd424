using UnityEngine;

/// <summary>
/// A swipeable list of blocks. While a swipe holds the input, menu buttons ignore touches; the swipe
/// itself is not part of these scripts.
/// </summary>
public class clSwipeControl : MonoBehaviour
{
    public static bool hasInputLock;

    public static bool SwipeControlHasInputLock()
    {
        return hasInputLock;
    }
}
