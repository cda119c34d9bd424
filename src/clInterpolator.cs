using System;

public class clInterpolator
{
    /// <summary>
    /// Eases t from 0 to 1 by a cosine: slow at both ends, fastest in the middle.
    /// </summary>
    public static float LinearToCosInterpolation(float t)
    {
        return (1.0f - (float)Math.Cos(Math.PI * t)) * 0.5f;
    }
}
