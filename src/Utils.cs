using UnityEngine;

/// <summary>
/// Screen helpers for the layout, which is designed on an 800-pixel-wide screen.
/// </summary>
public static class Utils
{
    /// <summary>
    /// x pixels of the 800-pixel-wide design, scaled to the screen's width.
    /// </summary>
    public static float getX(float x)
    {
        return x * Screen.width / 800f;
    }
}
