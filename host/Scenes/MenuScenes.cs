// The "vehicle_select", "map_select" and "level_select" scenes.
using UnityEngine;

public static partial class Scenes
{
    static void VehicleSelectScene()
    {
        Transform canvas = Ui.Obj("Canvas").transform;
        Ui.Overlays(canvas);
        SignInPanel(canvas);
    }

    static void MapSelectScene()
    {
    }

    static void LevelSelectScene()
    {
    }
}
