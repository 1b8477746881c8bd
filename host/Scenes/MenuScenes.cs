// The "vehicle_select", "map_select" and "level_select" scenes.
public static partial class Scenes
{
    static void VehicleSelectScene()
    {
    }

    static void MapSelectScene()
    {
    }

    static void LevelSelectScene()
    {
    }
}
