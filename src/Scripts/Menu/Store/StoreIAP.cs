/*
 * Wraps in-app purchasing in one static, app-wide layer. The first instance to wake becomes the
 * shared instance and starts loading every product ID from its data as a consumable. A store
 * screen calls BeginInitializeRubyIAP, and each StorePurchase registers itself through
 * InitializePurchase. Once loading finishes, OnInitialized runs the one-shot onInitialize
 * callback. Completed purchases go through ProcessPurchase to the registered items until one
 * claims them. ExitStore clears the callback and the list when the screen goes away.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine.Events;

public class StoreIAP : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Only the first instance is kept. Later instances leave it unchanged.
    /// </summary>
    private static StoreIAP instance = null;
    /// <summary>
    /// Run once after initialization succeeds, then cleared.
    /// </summary>
    public static UnityAction onInitialize = null;
    /// <summary>
    /// Items that receive completed purchases. The list is static, so it outlives any one store
    /// screen.
    /// </summary>
    private static List<StorePurchase> purchaseList = new List<StorePurchase>();

    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    [SerializeField] private ProductIdData productIdData;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            this.InitializePurchasing();
        }
    }

    /// <summary>
    /// Starts a new registration round by emptying the purchase list. Loading is asynchronous, so a
    /// false result means the caller should wait for onInitialize.
    /// </summary>
    public static bool BeginInitializeRubyIAP()
    {
        purchaseList.Clear();

        if(!IsInitialized())
        {
            instance.InitializePurchasing();
        }

        return IsInitialized();
    }

    public static void ExitStore()
    {
        onInitialize = null;
        purchaseList.Clear();
    }

    /// <summary>
    /// Registers the item whether or not loading is done, so it can still receive purchases. It
    /// returns the product only when that product is loaded, and null otherwise.
    /// </summary>
    public static Product InitializePurchase(StorePurchase purchase, string productId)
    {
        purchaseList.Add(purchase);

        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null)
            {
                return product;
            }
            else
            {
                Debug.Log("InitializeProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("InitializeProductID FAIL. Not initialized.");
        }

        return null;
    }

    public void InitializePurchasing()
    {
        // Loading that has already finished is not started again.
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        foreach(string productId in productIdData.productID)
        {
            builder.AddProduct(productId, ProductType.Consumable);
        }

        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

        // The callback is cleared after one run, so a later initialization does not run it again.
        if(onInitialize != null)
        {
            onInitialize();
            onInitialize = null;
        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Offers the purchase to each registered item in turn and stops at the first one that claims
    /// it. Complete is returned whether or not any item claimed it.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        foreach(StorePurchase purchase in purchaseList)
        {
            if(purchase.ProcessPurchase(args) == true)
            {
                return PurchaseProcessingResult.Complete;
            }
        }

        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        return;
    }

    private static bool IsInitialized()
    {
        // Both the controller and the extensions must be set. They are assigned together in
        // OnInitialized.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Starts a purchase for a loaded product that can be bought. The result arrives later through
    /// ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    public static void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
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
        }
    }

    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restoring is requested only on iOS and macOS. Other platforms just log that it is not
        // supported.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) =>
            {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

}
