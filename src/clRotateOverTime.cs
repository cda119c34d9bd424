using UnityEngine;

/// <summary>
/// Turns its object by rotationVector degrees per second.
/// </summary>
public class clRotateOverTime : MonoBehaviour
{
    public Vector3 rotationVector;

    void Update()
    {
        transform.Rotate(rotationVector * Time.deltaTime);
    }
}
