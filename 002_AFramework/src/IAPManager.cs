using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Unity IAP listener for five Google Play products. The store references are static, so they
/// outlive this instance and IsInitialized stays true for later instances.
/// </summary>
public class IAPManager : SingletonMonoBehaviour<IAPManager>, IStoreListener
{    
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    
    // Returns purchasing extension for finer control over Unity store-specific features.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    /// <summary>
    /// Product IDs are set in the Inspector. Each one is used both as the general ID and as the
    /// Google Play ID.
    /// </summary>
    public string removeAds;

    public string special;

    public string removeAdsCoins;

    public string removeAdsHeart;

    public string subscription;

    // Start is called before the first frame update
    void Start()
    {
        InitializePurchasing();
    }

    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct(removeAds, ProductType.NonConsumable, new IDs()
        {
            { removeAds, GooglePlay.Name }
        });

        // special is registered as a subscription, and OnInitialized treats a receipt on it as an
        // owned special pack.
        builder.AddProduct(special, ProductType.Subscription, new IDs()
        {
            { special, GooglePlay.Name },
        });

        builder.AddProduct(removeAdsCoins, ProductType.NonConsumable, new IDs()
        {
            { removeAdsCoins, GooglePlay.Name },
        });

        builder.AddProduct(removeAdsHeart, ProductType.NonConsumable, new IDs()
        {
            { removeAdsHeart, GooglePlay.Name },
        });

        builder.AddProduct(subscription, ProductType.Subscription, new IDs()
        {
            { subscription, GooglePlay.Name },
        });

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration
        // and this class" instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    public bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyRemoveAds()
    {
        BuyProductID(removeAds);
    }

    public void BuySpecial()
    {
        BuyProductID(special);
    }

    /// <summary>
    /// Unlimited hearts come with the subscription (full energy).
    /// </summary>
    public void BuyUnlimitedHeart()
    {
        // This buys the same product as BuySubscription.
        BuyProductID(subscription);
    }
    public void BuyRemoveAdsAndCoins()
    {
        BuyProductID(removeAdsCoins);
    }
    public void BuyRemoveAdsAndHeart()
    {
        BuyProductID(removeAdsHeart);
    }

    public void BuySubscription()
    {
        BuyProductID(subscription);
    }
    
    public string GetProducePriceFromStore(string id)
    {
        if(m_StoreController != null)
        {
            Product product = m_StoreController.products.WithID(id);
            if (product != null)
            {
                // Returns the store's localized price followed by the currency code, for example
                // "$0.99 USD". It returns an empty string when the store is not ready or the ID is
                // unknown.
                return product.metadata.localizedPriceString + " " + product.metadata.isoCurrencyCode;
            }
            else
            {
                return "";
            }
        }
        else
        {
            return "";
        }
    }

    private void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                // The LogoControl overlay stays up until ProcessPurchase or OnPurchaseFailed hides
                // it.
                Singleton<LogoControl>.instance.ShowIn(-1f);
                Debug.Log($"Purchasing product asynchronously: '{product.definition.id}'");
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID FAIL. Not purchasing product, either is not found or is not available for purchase");

                ToastMgr.Instance.Show(productId + " not found/is not available");
            }
        }
        else
        {
            // Initialization is retried here. The overlay shown next is hidden by OnInitialized or
            // OnInitializeFailed.
            InitializePurchasing();
            Singleton<LogoControl>.instance.ShowIn(-1f);
            ToastMgr.Instance.Show(productId + " purchase is not initialized/is not available");
        }
    }

    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) =>
            {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    /// <summary>
    /// Called when Unity IAP is ready to make purchases.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;

        Product subscriptionProduct = controller.products.WithID(subscription);
        // These flags are rebuilt from store receipts on every initialization, so they follow the
        // store rather than saved state. hasReceipt alone decides each one.
        bool b = IsSubscriptionValid(subscriptionProduct);
        Singleton<FullEnergyController>.Instance.SetAlreadySubcrice(b);

        Product subscriptionproduct = controller.products.WithID(special);
        bool b2 = IsSubscriptionValid(subscriptionproduct);
        Singleton<FullEnergyController>.Instance.SetAlreadySpecialPack(b2);
        // Hides the overlay shown by a purchase attempt made before initialization.
        Singleton<LogoControl>.instance.Hide();
    }

    private bool IsSubscriptionValid(Product subscription)
    {
        return subscription != null && subscription.hasReceipt;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        // Also hides the overlay, so a failed start does not leave it stuck on screen.
        Singleton<LogoControl>.instance.Hide();
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Runs for new purchases and for restored ones. The branch whose ID matches grants the
        // reward, and unknown IDs grant nothing.
        SoundManager.instance.SFX_PurchaseSucceed();

        if (string.Equals(args.purchasedProduct.definition.id, removeAds, StringComparison.Ordinal))
        {
            RemoveAds();
            Popup_Iap_Success.Show("removeAds");
        }
        else if (string.Equals(args.purchasedProduct.definition.id, special, StringComparison.Ordinal))
        {
            TapticPlugin.TapticManager.Success();
            Singleton<SpecialModule>.instance.PurchaseSucceed();
        }
        else if (string.Equals(args.purchasedProduct.definition.id, removeAdsCoins, StringComparison.Ordinal))
        {
            RemoveAds();
            SaveData.Instance.AddedCoin(2000, false);
            Popup_Iap_Success.Show("Chi ad + 2k coin");
        }
        else if (string.Equals(args.purchasedProduct.definition.id, removeAdsHeart, StringComparison.Ordinal))
        {
            RemoveAds();
            SaveData.Instance.AddedHeart(10);
            Popup_Iap_Success.Show("Chi ad + 10 heart");
        }
        else if (string.Equals(args.purchasedProduct.definition.id, subscription, StringComparison.Ordinal))
        {
            Singleton<FullEnergyController>.Instance.SetAlreadySubcrice(true);
        }
        Singleton<LogoControl>.instance.Hide();
        // Complete tells Unity IAP the purchase is finished, so it is not delivered again.
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// No more interstitial, banner or app open ads: the flags the ad code reads, and the banners
    /// go at once.
    /// </summary>
    private void RemoveAds()
    {
        // AdShow 0 and isPurchasedAds 1 are the flags the ad code reads. Banners are hidden here
        // only if ManagerAds exists at this moment.
        PlayerPrefs.SetInt("AdShow", 0);
        SaveData.Instance.isPurchasedAds = 1;
        if (ManagerAds.Instance != null)
        {
            ManagerAds.Instance.HideBanner(AdType.Top);
            ManagerAds.Instance.HideBanner(AdType.Bottom);
        }
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log($"OnPurchaseFailed: FAIL. Product: '{product.definition.storeSpecificId}', PurchaseFailureReason: {failureReason}");
        Singleton<LogoControl>.instance.Hide();
    }
}
