/*
 * Cycles the four lights of an intersection in eight one-second steps, or one step per Space press
 * when testing. Opposite semaphores form a pair: green for five steps, yellow for two, then red
 * while the other pair takes its turn. After each cycle every index advances by one, which hands
 * the green role to the other pair. The intersection's gate flags follow a toggling axis flag.
 */
using UnityEngine;

public class SemaphoreController : MonoBehaviour
{
    public static string TAG = "gate";

    Semaphore[] semaphores;
    int[] semaphoreIndex = new int[] { 0, 1, 2, 3 };
    Intersection intersection;
    int step = 0;
    bool isGreenZ = true;
    int stepsDuration = 8;
    public bool testEnabled;

    void Start()
    {
        intersection = GetComponent<Intersection>();
        semaphores = new Semaphore[4];
        for(int i = 0; i < intersection.gates.Length; i++)
        {
            semaphores[i] = intersection.gates[i].GetComponentInChildren<Semaphore>();
        }

        if(!testEnabled)
        {
            // The first call is immediate and repeats every second, so a full cycle of
            // stepsDuration steps takes eight seconds.
            InvokeRepeating("ToggleLight", 0, 1);
        }
        
    }
    
    public void ToggleLight()
    {
        // Steps 1 to 4 and 6 fall to default and keep the current lights, so a pair stays green
        // for steps 0 to 4 and yellow for steps 5 and 6.
        switch (step)
        {
            case 0:
                semaphores[semaphoreIndex[0]].UpdateLights(Semaphore.State.GREEN);
                semaphores[semaphoreIndex[1]].UpdateLights(Semaphore.State.RED);
                semaphores[semaphoreIndex[2]].UpdateLights(Semaphore.State.GREEN);
                semaphores[semaphoreIndex[3]].UpdateLights(Semaphore.State.RED);
                break;
            case 5:
                semaphores[semaphoreIndex[0]].UpdateLights(Semaphore.State.YELLOW);
                semaphores[semaphoreIndex[1]].UpdateLights(Semaphore.State.RED);
                semaphores[semaphoreIndex[2]].UpdateLights(Semaphore.State.YELLOW);
                semaphores[semaphoreIndex[3]].UpdateLights(Semaphore.State.RED);
                break;
            case 7:
                semaphores[semaphoreIndex[0]].UpdateLights(Semaphore.State.RED);
                semaphores[semaphoreIndex[1]].UpdateLights(Semaphore.State.YELLOW);
                semaphores[semaphoreIndex[2]].UpdateLights(Semaphore.State.RED);
                semaphores[semaphoreIndex[3]].UpdateLights(Semaphore.State.YELLOW);
                isGreenZ = !isGreenZ;

                // Shifting every index by one swaps the pairs: [0,1,2,3] becomes [1,2,3,0], so
                // semaphores 1 and 3 turn green at the next step 0. Each semaphore repeats its
                // pattern every 16 seconds.
                semaphoreIndex[0] = (++semaphoreIndex[0]) % semaphores.Length;
                semaphoreIndex[1] = (++semaphoreIndex[1]) % semaphores.Length;
                semaphoreIndex[2] = (++semaphoreIndex[2]) % semaphores.Length;
                semaphoreIndex[3] = (++semaphoreIndex[3]) % semaphores.Length;
                break;
            default:
               
                break;
        }

        // The flags switch at step 7, when the waiting pair turns yellow, so an open flag covers a
        // pair's yellow steps as well as its green ones.
        intersection.GATE[0] = intersection.GATE[2] = isGreenZ;
        intersection.GATE[1] = intersection.GATE[3] = !isGreenZ;

        // The step wraps to 0 after 7.
        step = ++step % stepsDuration;
    }
    
    void Update()
    {
        if (!testEnabled) {
            return;
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            ToggleLight();
        }
    }
}
