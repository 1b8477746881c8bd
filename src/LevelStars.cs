/*
 * Shows a star rating by switching paired "on" and "off" star objects.
 */
using UnityEngine;

public class LevelStars : MonoBehaviour
{
    public GameObject[] starsOn;
    public GameObject[] starsOff;

    public void SetStars(int count)
    {
        // The loop length comes from starsOn, so starsOff needs at least as many entries. Example:
        // three stars with count 2 turns on stars 0 and 1 and leaves star 2 off. A count of 0 or
        // less turns every star off, and a count of 3 or more turns every star on.
        for (int i = 0; i < starsOn.Length; i++)
        {
            if (i < count)
            {
                starsOn[i].SetActive(true);
                starsOff[i].SetActive(false);
            }
            else
            {
                starsOn[i].SetActive(false);
                starsOff[i].SetActive(true);
            }
        }
    }
}
