// Haptics are a device these machines lack: here an impact is only logged.
using UnityEngine;

/// <summary>
/// Haptic feedback on the device.
/// </summary>
public class clIOSTools
{
    public enum ImpactFeedback { Light, Midium, Heavy }

    public static void Impact(ImpactFeedback aFeedback)
    {
        Debug.Log("Haptic impact: " + aFeedback);
    }
}
