/*
 * Has an empty Start and Update, so attaching it changes no behaviour.
 */
using UnityEngine;

public class StopController : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
