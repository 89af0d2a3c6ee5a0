// The play area in world units: enemies walk in from the right, projectiles leave it at its borders.
public static class WorldBorder
{
    public static float leftBorder = -9f;
    public static float rightBorder = 8f;
    public static float rightScreen = 8.9f;   // right edge of the visible screen
    public static float topBorder = 5f;
    public static float botBorder = -5f;
}
