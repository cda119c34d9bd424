using UnityEngine;

/// <summary>
/// Haptic feedback. The haptics device is not on these machines, so here an impact is only logged.
/// </summary>
public class clIOSTools
{
    public enum ImpactFeedback { Light, Midium, Heavy }

    public static void Impact(ImpactFeedback aFeedback)
    {
        Debug.Log("Haptic impact: " + aFeedback);
    }
}
