// The highway map and its levels, and the free-drive objects of the "empty" levels.
using UnityEngine;

public static partial class Scenes
{
    static void HighwayMap()
    {
    }

    static void HighwayLevel(int level)
    {
        Ui.Obj("Start");
    }

    static void FreeDriveLevel(int map)
    {
        Ui.Obj("Start");
    }
}
