/*
 * Drives one traffic light's three bulbs. Awake tags the object, finds the shared material holder,
 * removes the separate off-bulb children and keeps renderers for the lit ones. UpdateLights then
 * gives the active bulb its colour and turns the other two black.
 */
using UnityEngine;

public class Semaphore : MonoBehaviour {
    public enum  State { GREEN, YELLOW, RED }
    public static string TAG = "gate";

    public Renderer greenBulb;
    public Renderer redBulb;
    public Renderer yellowBulb;
    public bool isGreen = true;
    public SemaphoreMaterialsHolder materials;

    void Awake()
    {
        gameObject.tag = TAG;
        materials = FindObjectOfType<SemaphoreMaterialsHolder>();

        Destroy(transform.Find("greenBulbOff").gameObject);
        Destroy(transform.Find("redBulbOff").gameObject);
        greenBulb = transform.Find("greenBulbOn").GetComponent<Renderer>();
        yellowBulb = transform.Find("yellowBulb").GetComponent<Renderer>();
        redBulb = transform.Find("redBulbOn").GetComponent<Renderer>();
    }

    public void UpdateLights(State state)
    {
        // isGreen is true only in the green state, so yellow counts as not green.
        isGreen = (state == State.GREEN);
        greenBulb.material = state == State.GREEN ? materials.green : materials.black;
        redBulb.material = (state == State.RED) ? materials.red : materials.black;
        yellowBulb.material = (state == State.YELLOW) ? materials.yellow : materials.black;
    }
}
