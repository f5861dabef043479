using UnityEngine;

/// <summary>
/// Scales sizes from the 320 x 480 base layout to the screen.
/// </summary>
public class Core
{
    private const float BASE_WIDTH = 320f;
    private const float BASE_HEIGHT = 480f;

    public static float NormalizeX(float p_x)
    {
        return p_x * Screen.width / BASE_WIDTH;
    }

    public static float NormalizeY(float p_y)
    {
        return p_y * Screen.height / BASE_HEIGHT;
    }
}
