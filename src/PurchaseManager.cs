/*
 * Sets up Unity in-app purchasing for five consumable diamond packs and handles the store's
 * callbacks. UnityPurchasing.Initialize runs asynchronously, and the store reports back through
 * OnInitialized or OnInitializeFailed. The controller and extension provider received there are
 * kept in static fields, which are shared by every PurchaseManager. The Buy methods pass a fixed
 * product ID to BuyProductID, which starts a purchase only once both static fields are set. The
 * store then delivers each completed purchase to ProcessPurchase, which matches the ID, logs a
 * message and marks the purchase complete.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PurchaseManager : MonoBehaviour,IStoreListener
{
    /// <summary>
    /// Each ID is registered in InitializePurchasing and matched again, with an exact ordinal
    /// comparison, in ProcessPurchase, so the two places must use the same strings.
    /// </summary>
    public static string Product_10_Diamond = "diamond_on";
    public static string Product_30_Diamond = "diamond_otuz";
    public static string Product_50_Diamond = "diamond_elli";
    public static string Product_100_Diamond = "diamond_yuz";
    public static string Product_250_Diamond = "diamond_ikielli";

    /// <summary>
    /// Static so that they survive when the scene is reloaded: a later PurchaseManager sees them
    /// already set and skips initialization.
    /// </summary>
    static IStoreController m_StoreController;
    static IExtensionProvider m_StoreExtensionProvider;
    private static PurchaseManager Instance { get; set; }

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // After the first successful initialization the static controller is non-null, so a
        // recreated manager does not register the products a second time.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }
        // The products are registered on this builder, and the builder is handed to the store in
        // one Initialize call.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(Product_10_Diamond, ProductType.Consumable);
        builder.AddProduct(Product_30_Diamond, ProductType.Consumable);
        builder.AddProduct(Product_50_Diamond, ProductType.Consumable);
        builder.AddProduct(Product_100_Diamond, ProductType.Consumable);
        builder.AddProduct(Product_250_Diamond, ProductType.Consumable);
        // This returns before the store has finished; until OnInitialized runs, IsInitialized is
        // false and every buy or restore request only logs a failure.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Both fields must be set; they are assigned together in OnInitialized.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void Buy10()
    {
        BuyProductID(Product_10_Diamond);
    }
    public void Buy30()
    {
        BuyProductID(Product_30_Diamond);
    }
    public void Buy50()
    {
        BuyProductID(Product_50_Diamond);
    }
    public void Buy100()
    {
        BuyProductID(Product_100_Diamond);
    }
    public void Buy250()
    {
        BuyProductID(Product_250_Diamond);
    }

    void BuyProductID(string productId)
    {
        
        if (IsInitialized())
        {
            // WithID gives null for an ID that was not registered, and the null check below
            // handles that case.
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

        // Restore is attempted only on iPhone and macOS players. Any restored transactions come
        // back through ProcessPurchase like new purchases.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }
    
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        
        // From this point IsInitialized returns true for every instance.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    /// <summary>
    /// On failure the static fields stay null, and no retry is made here; InitializePurchasing can
    /// be called again.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    

    /// <summary>
    /// Matches the delivered product ID against the five known IDs. A recognized ID only logs a
    /// message here, and an unknown ID logs a different message. Either way, Complete is returned.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (String.Equals(args.purchasedProduct.definition.id, Product_10_Diamond, StringComparison.Ordinal))
        {
           Debug.Log("10 Elmas Aldın Tebrikler!!");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Product_30_Diamond, StringComparison.Ordinal))
        {
            Debug.Log("30 Elmas Aldın Tebrikler!!");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Product_50_Diamond, StringComparison.Ordinal))
        {
            Debug.Log("50 Elmas Aldın Tebrikler!!");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Product_100_Diamond, StringComparison.Ordinal))
        {
            Debug.Log("100 Elmas Aldın Tebrikler!!");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Product_250_Diamond, StringComparison.Ordinal))
        {
            Debug.Log("250 Elmas Aldın Tebrikler!!");
        }
        else
        {
            Debug.Log("Satın Alma Başarısız");
        }
        
        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
        
    }
    
   

    /// <summary>
    /// product.definition.storeSpecificId is logged here instead of the generic ID used elsewhere.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
