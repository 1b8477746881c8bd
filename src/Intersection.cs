/*
 * Holds an intersection's four gate children plus one open flag per gate, which
 * SemaphoreController updates with each light change. Awake requires children named Gate0 to
 * Gate3; if one is missing, the lookup throws.
 */
using UnityEngine;

public class Intersection : MonoBehaviour {
    [HideInInspector]
    public bool isPassed;

    [HideInInspector]
    public GameObject[] gates;
    public bool[] GATE = new bool[4];

    public enum Direction { BACK, LEFT, FORWARD, RIGHT }
    public enum Gate { GATE0, GATE1, GATE2, GATE3 }

    void Awake()
    {
        gates = new GameObject[4];
        for (int i = 0; i < gates.Length; i++)
        {
            gates[i] = transform.Find("Gate" + i).gameObject;
        }
    }
}
