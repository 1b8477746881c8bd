/*
 * Spins a set of child items and lets the player step through them one at a time. Awake collects
 * the UnlockableItem of each child in hierarchy order. The next and previous handlers move the
 * index, hide every item, and show the selected one. ShowCurrentItem refreshes the item's unlock
 * state and raises OnItemSelected, so listeners should subscribe before it is first called.
 */
using UnityEngine;

public class UnlockableItemsRotator : MonoBehaviour {
  public delegate void OnUnlockableItemSelected(int index, UnlockableItem unlockableItem);
  public event OnUnlockableItemSelected OnItemSelected;

  [HideInInspector]
  public UnlockableItem[] items;
  private int selectedItemIndex = 0;
  private UnlockableItem selectedItem;

  public float speed = 35f;

  private void Awake() {
    this.GetItems();
  }

  private void GetItems() {
    this.items = new UnlockableItem[this.transform.childCount];
    for(var i = 0; i < this.transform.childCount; i++) {
      // A child without an UnlockableItem leaves a null entry in the array.
      this.items[i] = this.transform.GetChild(i).gameObject.GetComponent<UnlockableItem>();
    }
  }

	// Update is called once per frame
	void Update () {
    this.transform.Rotate(Vector3.up * Time.deltaTime * speed);
	}

  public void OnNextItemClicked() {
    // Wraps forward: with 3 items the index goes 2 to 0.
    this.selectedItemIndex = (this.selectedItemIndex + 1) % this.items.Length;
    this.HideAllItems();
    this.ShowCurrentItem();
  }

  public void OnPreviousItemClicked() {
    // Stepping back from 0 first sets the index to Length, so the next line gives Length - 1. With
    // 3 items, index 0 becomes 2, and index 2 becomes 1 unchanged by this line.
    this.selectedItemIndex = (this.selectedItemIndex - 1 == -1) ? this.items.Length : this.selectedItemIndex; 
    this.selectedItemIndex = (this.selectedItemIndex - 1) % this.items.Length;
    this.HideAllItems();
    this.ShowCurrentItem();
  }

  private void HideAllItems() {
    for(var i = 0; i < this.items.Length; i++) {
      this.items[i].gameObject.SetActive(false);
    }
  }

  public void ShowCurrentItem() {
    this.selectedItem = this.items[this.selectedItemIndex];
    // Init runs before the event fires, so listeners see the item's isUnlocked value already
    // updated.
    this.selectedItem.Init();

    this.items[this.selectedItemIndex].gameObject.SetActive(true);

    // trigger event listeners
    if(OnItemSelected != null) {
      OnItemSelected(this.selectedItemIndex, this.items[this.selectedItemIndex]);
    } else {
      Log.i("rotator event listener not set!");
    }
  }

  public UnlockableItem GetCurrentItem() {
    return this.items[this.selectedItemIndex];
  }
}
