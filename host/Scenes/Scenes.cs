// The host's build settings: every scene the game loads, by name, in build-index order.
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Scenes
{
    public static void RegisterAll()
    {
        SceneManager.Register("main", MainMenuScene);
        SceneManager.Register("game", () => Game());
        for (int map = 0; map < MapSelector.LEVELS_COUNT.Length; map++)
        {
            int m = map;
            MapSelector.SELECTED_MAP = m;
            string prefix = MapSelector.GetSelectedMapPreffix();
            SceneManager.Register(MapSelector.GetSelectedMapName(), () => Map(m));
            for (int level = 0; level < MapSelector.LEVELS_COUNT[m]; level++)
            {
                int l = level;
                SceneManager.Register(prefix + "L" + l, () => Level(m, l));
            }
            SceneManager.Register(prefix + "empty", () => Empty(m));
        }
        MapSelector.SELECTED_MAP = 0;
    }

    // A map: what its scripts look up.
    static void Map(int map)
    {
        SemaphoreMaterialsHolder materials = Ui.Add<SemaphoreMaterialsHolder>("SemaphoreMaterials");
        materials.green = new Material("green");
        materials.yellow = new Material("yellow");
        materials.red = new Material("red");
        materials.black = new Material("black");
    }

    // A career level: the start, and the finish straight ahead.
    static void Level(int map, int level)
    {
        Ui.Obj("Start");
        FinishCollider finish = Ui.Add<FinishCollider>("Finish");
        finish.transform.position = new Vector3(0, 0, 60);
        finish.GetComponent<BoxCollider>().isTrigger = true;
        finish.GetComponent<BoxCollider>().size = new Vector3(6, 4, 8);
    }

    // The level of free drive and online play: the start alone.
    static void Empty(int map)
    {
        Ui.Obj("Start");
    }
}
