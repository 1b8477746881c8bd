/*
 * Runs the in-app shop through Unity IAP. The store controller and extension provider are static,
 * so UnityPurchasing is initialized once per app run and later instances only refresh the price
 * labels. The shop button shows only after initialization, and the static REQUEST_DIALOG flag lets
 * other code ask for the shop panel to open as soon as the store is ready. A purchase goes from
 * Buy through InitiatePurchase to ProcessPurchase, which matches the product id against items and
 * lets that item's ShopItem grant the reward; the loading overlay closes on completion, on failure
 * or when the store is not initialized.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Set outside this class; cleared once the shop panel is opened for it or initialization
    /// fails.
    /// </summary>
    public static bool REQUEST_DIALOG = false;

    /// <summary>
    /// Static so the initialized store survives scene loads and is reused by the next instance.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    public GameObject btnIAP;
    public GameObject ShopPanel;

    /// <summary>
    /// One shop entry: productId must match the store product, coins is the amount
    /// ShopItem.ApplyPurchase adds, description is a localization key and shopItem is the entry's
    /// UI.
    /// </summary>
    [Serializable]
    public struct Item
    {
        public string productId;
        public int coins;
        public LANG.Key description;
        public ShopItem shopItem;
        public ProductType productType;
    }

    public Item[] items;

    private void Start()
    {
        btnIAP.GetComponent<Button>().onClick.AddListener(() => OnOpenShopClicked());
        // The shop button stays hidden until the store is ready.
        btnIAP.SetActive(false);

        // The close button must sit at the child path Panel/Close of the shop panel; otherwise
        // Find returns null and GetComponent throws.
        var close = ShopPanel.transform.Find("Panel/Close").GetComponent<Button>();
        close.onClick.AddListener(() => OnCloseClicked());

        if (m_StoreController == null)
        {
            // we haven't initialized IAPs yet
            InitializePurchasing();
        }
        else
        {
            // previously initialized
            SetPriceLabels();
            if (REQUEST_DIALOG)
            {
                ShopPanel.SetActive(true);
                REQUEST_DIALOG = false;
            }
            btnIAP.SetActive(true);
        }
    }

    /// <summary>
    /// Initialization is asynchronous; the result arrives at OnInitialized or OnInitializeFailed.
    /// </summary>
    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            btnIAP.SetActive(true);
            if (REQUEST_DIALOG)
            {
                ShopPanel.SetActive(true);
                REQUEST_DIALOG = false;
            }
            return;
        }
        var builder = ConfigurationBuilder.Instance(
                StandardPurchasingModule.Instance());

        // Every configured item is registered with its product type before initializing.
        for (int i = 0; i < items.Length; i++)
            builder.AddProduct(items[i].productId, items[i].productType);

        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void Buy(string productId)
    {
        UILoading.Show(Localizator.Instance().GetString(LANG.Key.LOADING));
        BuyProductID(productId);
    }

    private void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);


            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(String.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // The loading overlay shown by Buy is closed later in ProcessPurchase or
                // OnPurchaseFailed.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
            UILoading.Close();
        }
    }

    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restoring is attempted only on iPhone and macOS players; other platforms just log.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) =>
            {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                // The done message is shown whatever the restore result is.
                UIMessage.Show(Localizator.Instance().GetString(LANG.Key.DONE));
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
        // Labels need the store's product metadata, so they can be set only after initialization.
        SetPriceLabels();
        btnIAP.SetActive(true);
        if (REQUEST_DIALOG)
        {
            ShopPanel.SetActive(true);
            REQUEST_DIALOG = false;
        }
    }


    private void SetPriceLabels()
    {
        for (int i = 0; i < items.Length; i++)
        {
            // The price label joins the localized price and the currency code, for example 0.99
            // and USD give "0.99 USD"; each item's id must exist in the store's product list.
            items[i].shopItem.Init(items[i].productId, Localizator.Instance().GetString(items[i].description), "" + m_StoreController.products.WithID(items[i].productId).metadata.localizedPrice + " " + m_StoreController.products.WithID(items[i].productId).metadata.isoCurrencyCode);
        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);

        btnIAP.SetActive(false);
        if (REQUEST_DIALOG)
        {
            // On failure the requested panel is closed and the request dropped instead of waiting
            // for a later try.
            ShopPanel.SetActive(false);
            REQUEST_DIALOG = false;
        }
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        bool validPurchase = false;
        for (int i = 0; i < items.Length; i++)
        {
            if (String.Equals(args.purchasedProduct.definition.id, items[i].productId, StringComparison.Ordinal))
            {
                // The loop stops at the first matching id, so only one item grants the reward per
                // purchase.
                items[i].shopItem.ApplyPurchase(items[i]);
                validPurchase = true;
                break;
            }
        }

        UILoading.Close();

        if (!validPurchase)
        {
            Debug.Log(String.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Complete is returned even for an unrecognized id, so the store treats every delivered
        // purchase as finished.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        UILoading.Close();
        Debug.Log(String.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    public void OnOpenShopClicked()
    {
        ShopPanel.SetActive(true);
    }

    public void OnCloseClicked()
    {
        ShopPanel.SetActive(false);
    }
}
