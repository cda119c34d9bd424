using UnityEngine;

/// <summary>
/// Moves a menu pivot between its hidden and showing local positions.
/// </summary>
public class clMenuPositionComponent : MonoBehaviour
{
    public Vector3 showingPosition;
    public Vector3 hiddenPosition;
    public float springTime = 0.3f;

    private bool isSpringing;
    private float springElapsedTime;
    private float springDelay;
    private Vector3 springStartPosition;

    /// <summary>
    /// After the delay, eases the local position to showingPosition over springTime.
    /// </summary>
    public void SpringToShowingPosition(float aDelay)
    {
        isSpringing = true;
        springElapsedTime = 0;
        springDelay = aDelay;
        springStartPosition = transform.localPosition;
    }

    public void SnapToHiddenPosition()
    {
        isSpringing = false;
        transform.localPosition = hiddenPosition;
    }

    void Update()
    {
        if (!isSpringing)
            return;
        springElapsedTime += Time.deltaTime;
        float t = (springElapsedTime - springDelay) / springTime;
        if (t < 0)
            return;
        if (t >= 1)
        {
            t = 1;
            isSpringing = false;
        }
        transform.localPosition = springStartPosition + (showingPosition - springStartPosition) * clInterpolator.LinearToCosInterpolation(t);
    }
}
