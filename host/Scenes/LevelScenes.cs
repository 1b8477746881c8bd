// The city and country maps and their career levels.
using UnityEngine;

public static partial class Scenes
{
    static void CityMap(int map)
    {
        SemaphoreMaterialsHolder materials = Ui.Add<SemaphoreMaterialsHolder>("SemaphoreMaterials");
        materials.green = new Material("green");
        materials.yellow = new Material("yellow");
        materials.red = new Material("red");
        materials.black = new Material("black");
    }

    static void CityLevel(int map, int level)
    {
        Ui.Obj("Start");
        FinishCollider finish = Ui.Add<FinishCollider>("Finish");
        finish.transform.position = new Vector3(0, 0, 60);
        finish.GetComponent<BoxCollider>().isTrigger = true;
        finish.GetComponent<BoxCollider>().size = new Vector3(6, 4, 8);
    }
}
