/*
 * Shop entry that displays a description and price and, when clicked, asks the scene's Purchaser
 * to buy its product id. ApplyPurchase, called by Purchaser after a matching purchase, adds the
 * item's coins, refreshes the main menu and shows a message. Init and ApplyPurchase are virtual so
 * subclasses can change them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

[RequireComponent(typeof(Button))]
public class ShopItem : MonoBehaviour
{
    [HideInInspector]
    public string productId;
    public Text lblDescription;
    public Text lblCost;

    public virtual void Init(string productId, string description, string cost)
    {
        this.productId = productId;
        lblDescription.text = description;
        lblCost.text = cost;

        GetComponent<Button>().onClick.AddListener(() => OnBuyClicked());
    }

    public void OnBuyClicked()
    {
        // The id is set only by Init, so a click before the store labels are filled does nothing.
        if (productId == null)
        {
            Debug.LogWarning("ProductId not set");
            return;
        }
        FindObjectOfType<Purchaser>().Buy(productId);
    }

    public virtual void ApplyPurchase(Purchaser.Item item)
    {
        PrefsHelper.AddMoney(item.coins);
        FindObjectOfType<MainMenuController>().UpdateUI();
        Log.i("adding coins");
        UIMessage.Show("Money added!");
    }
}
