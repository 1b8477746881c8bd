// The "roads" scene: a road network whose builder lays out its unions at start.
public static partial class Scenes
{
    static void RoadsScene()
    {
    }
}
