/*
 * Reports through isActive whether an object tagged as the player is inside this trigger box.
 * Entering sets the flag and leaving clears it, while other colliders are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(BoxCollider))]
public class FinishCollider : MonoBehaviour
{
	public bool isActive = false;

	void OnTriggerEnter(Collider other)
	{
    if (other.tag != PlayerController.TAG) return;
    this.isActive = true;
  }
	void OnTriggerExit(Collider other)
	{
    if (other.tag != PlayerController.TAG) return;
    this.isActive = false;
	}
}
