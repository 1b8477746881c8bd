// The host's build settings: every scene the game loads, by name, in build-index order.
using UnityEngine.SceneManagement;

public static partial class Scenes
{
    public static void RegisterAll()
    {
        SceneManager.Register("main", MainMenuScene);
        SceneManager.Register("vehicle_select", VehicleSelectScene);
        SceneManager.Register("map_select", MapSelectScene);
        SceneManager.Register("level_select", LevelSelectScene);
        SceneManager.Register("game", () => Game());
        SceneManager.Register("mp_lobby", LobbyScene);
        SceneManager.Register("mp_game", MpGameScene);
        // SELECTED_MAP is changed for each map so that GetSelectedMapPreffix and
        // GetSelectedMapName return that map's names. It is set back to its earlier value after
        // the loop.
        int selected = MapSelector.SELECTED_MAP;
        for (int map = 0; map < MapSelector.LEVELS_COUNT.Length; map++)
        {
            // m and l are per-iteration copies, so each registered lambda builds its own map and
            // level.
            int m = map;
            MapSelector.SELECTED_MAP = m;
            string prefix = MapSelector.GetSelectedMapPreffix();
            SceneManager.Register(MapSelector.GetSelectedMapName(), () => Map(m));
            // With LEVELS_COUNT[m] = 3 this registers prefix + "L0", "L1" and "L2", followed by
            // prefix + "empty".
            for (int level = 0; level < MapSelector.LEVELS_COUNT[m]; level++)
            {
                int l = level;
                SceneManager.Register(prefix + "L" + l, () => Level(m, l));
            }
            SceneManager.Register(prefix + "empty", () => Empty(m));
        }
        MapSelector.SELECTED_MAP = selected;
        SceneManager.Register("roads", RoadsScene);
    }

    static void Map(int map)
    {
        // Map index 2 builds the highway, and any other index builds a city map with that index.
        if (map == 2)
        {
            HighwayMap();
        }
        else
        {
            CityMap(map);
        }
    }

    static void Level(int map, int level)
    {
        // As in Map: index 2 builds a highway level, and other maps build a city level with the
        // map index passed on.
        if (map == 2)
        {
            HighwayLevel(level);
        }
        else
        {
            CityLevel(map, level);
        }
    }

    // The level of free drive and online play: each part's objects leave the other mode by themselves.
    static void Empty(int map)
    {
        FreeDriveLevel(map);
        OnlinePlayLevel(map);
    }
}
