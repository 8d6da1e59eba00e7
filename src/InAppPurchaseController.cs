/*
 * Sells and restores in-app products through Unity IAP and turns each accepted purchase into game
 * state. Start builds the product catalog and initializes purchasing with this component as
 * listener. OnInitialized then stores the controller and extension provider that BuyProductID and
 * RestorePurchases require, so both do nothing until that callback has run. A purchase started
 * through BuyItemInGame comes back through ProcessPurchase or OnPurchaseFailed; ProcessPurchase
 * checks the receipt, adds coins, unlocks characters or sets the no-ads flag, and then broadcasts
 * the current coin total. Restore replays owned products on iPhone and macOS players by scanning
 * every product for a receipt.
 */
using com.miralio.sdkminigame;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.UI;

/// <summary>
/// Empty event raised through EventManager once ads are turned off, either by a purchase or by an
/// Apple restore of SKU_REMOVE_ADS.
/// </summary>
public class EventRemoveAdsDone : GameEvent {
}

public class InAppPurchaseController : MonoBehaviour, IStoreListener {
    #region VARIABLE

    /// <summary>
    /// Store product ids. InitializePurchasing registers all eleven, and purchase handling matches
    /// them with ordinal, case-sensitive comparison. The fields are static and not readonly, so
    /// assigning one before Start changes which id gets registered and matched.
    /// </summary>
    public static string SKU_REMOVE_ADS = "com.miralio.speedypanda.remove_ads";
    public static string SKU_SMALL = "com.miralio.speedypanda.smallpackage";
    public static string SKU_BRON = "com.miralio.speedypanda.bronzepackage";
    public static string SKU_SILIVER = "com.miralio.speedypanda.siliverpackage";
    public static string SKU_GOLD = "com.miralio.speedypanda.goldpackage";
    public static string SKU_DED_PAN = "com.miralio.speedypanda.hero1";
    public static string SKU_GREEN_PAN = "com.miralio.speedypanda.hero2";
    public static string SKU_SUPER_PAN = "com.miralio.speedypanda.hero3";
    public static string SKU_BAT_PAN = "com.miralio.speedypanda.hero4";
    public static string SKU_INDIPAN = "com.miralio.speedypanda.indiapanda";
    public static string SKU_X2_REWARD = "com.miralio.speedypanda.x2reward";



    #region SINGLETON

    /// <summary>
    /// Set by the first component whose Awake runs; because the property setter is public, other
    /// code can also replace or clear it.
    /// </summary>
    private static InAppPurchaseController instance;

    public static InAppPurchaseController Instance {
        get { return instance; }
        set { instance = value; }
    }

    #endregion SINGLETON

    #region PURCHASE

    private IStoreController m_StoreController; // Reference to the IAP Store controller
    private IExtensionProvider m_StoreExtensionProvider; // Reference to store-specific Purchasing subsystems
    private CrossPlatformValidator validator; // Holder for verification information
    private bool m_IsGooglePlayStoreSelected;

    #endregion PURCHASE

    #endregion VARIABLE

    #region UNITY_FUNCTION

    /// <summary>
    /// Keeps only the first instance. A later duplicate destroys just this component, not its
    /// GameObject.
    /// </summary>
    private void Awake() {
        if (Instance == null) {
            Instance = this;
        } else {
            Destroy(this);
        }
    }

    /// <summary>
    /// Initialization is asynchronous, so buy and restore calls made before OnInitialized has
    /// stored the controller are ignored.
    /// </summary>
    private void Start() {
        if (m_StoreController == null) InitializePurchasing();
    }

    #endregion UNITY_FUNCTION

    #region MY_FUNCTION

    /// <summary>
    /// Forwards to BuyProductID. The outcome arrives later through ProcessPurchase or
    /// OnPurchaseFailed, not as a return value.
    /// </summary>
    public void BuyItemInGame(string skuItem) {
        BuyProductID(skuItem);
    }

    /// <summary>
    /// Returns silently when the store is not initialized, and takes no action on platforms other
    /// than iPhone or macOS players.
    /// </summary>
    public void RestorePurchases() {
        if (!IsInitialized()) {
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer) {
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // The callback does not read result; it checks hasReceipt on every product instead.
            // Any product with a receipt sets isCheckRestoreSucceed, coin packages included, but
            // only remove-ads and the five characters grant anything.
            apple.RestoreTransactions((result) => {
                for (int i = 0; i < m_StoreController.products.all.Length; i++) {
                    if (m_StoreController.products.all[i].hasReceipt) {
                        GameManager.Instance.isCheckRestoreSucceed = true;

                        if (string.Equals(m_StoreController.products.all[i].definition.id, SKU_REMOVE_ADS,
                            System.StringComparison.Ordinal)) {
                            GameManager.Instance.noAds = 1;
                            PlayerPrefs.SetInt("NoAds", 1);
                            EventManager.Instance.TriggerEvent(new EventRemoveAdsDone());
                        } else if (string.Equals(m_StoreController.products.all[i].definition.id, SKU_DED_PAN, System.StringComparison.Ordinal)) {
                            // Character slots are SKU_DED_PAN 0, SKU_GREEN_PAN 1, SKU_SUPER_PAN 2,
                            // SKU_BAT_PAN 3 and SKU_INDIPAN 4, the same indices ProcessPurchase
                            // uses. Only slots 0 and 4 also write a separate purchase key.
                            HelperScript.SetUnlockCharacter(0, 1);
                            PlayerPrefs.SetInt("CHECK_PURCHASE_DED", 1);
                        } else if (string.Equals(m_StoreController.products.all[i].definition.id, SKU_GREEN_PAN, System.StringComparison.Ordinal)) {
                            HelperScript.SetUnlockCharacter(1, 1);
                        } else if (string.Equals(m_StoreController.products.all[i].definition.id, SKU_SUPER_PAN, System.StringComparison.Ordinal)) {
                            HelperScript.SetUnlockCharacter(2, 1);
                        } else if (string.Equals(m_StoreController.products.all[i].definition.id, SKU_BAT_PAN, System.StringComparison.Ordinal)) {
                            HelperScript.SetUnlockCharacter(3, 1);
                        } else if (string.Equals(m_StoreController.products.all[i].definition.id, SKU_INDIPAN, System.StringComparison.Ordinal)) {
                            HelperScript.SetUnlockCharacter(4, 1);
                            PlayerPrefs.SetInt("CHECK_PURCHASE_INDIPAN", 1);
                        }
                    }
                }

                // Shown after the loop whatever it found, even when no product had a receipt.
                DialogController.Instance.ShowDialog("Restore Succeed");
            });
        } else {
        }
    }

    /// <summary>
    /// An unknown id makes WithID return null and is only logged, the same as a product the store
    /// marks unavailable.
    /// </summary>
    void BuyProductID(string productId) {
        if (IsInitialized()) {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase) {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                m_StoreController.InitiatePurchase(product);
            } else {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        } else {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    /// <summary>
    /// Guarded so the catalog is built only once. The validator created here must exist before any
    /// purchase reaches ProcessPurchase, which calls it unconditionally.
    /// </summary>
    void InitializePurchasing() {
        if (IsInitialized()) {
            return;
        }

        var module = StandardPurchasingModule.Instance();
        var builder = ConfigurationBuilder.Instance(module);

        // The four coin packages and SKU_X2_REWARD are consumables that can be bought repeatedly.
        // The rest are non-consumables that the store keeps and a restore can return.
        builder.AddProduct(SKU_SMALL, ProductType.Consumable);
        builder.AddProduct(SKU_BRON, ProductType.Consumable);
        builder.AddProduct(SKU_SILIVER, ProductType.Consumable);
        builder.AddProduct(SKU_GOLD, ProductType.Consumable);
        builder.AddProduct(SKU_REMOVE_ADS, ProductType.NonConsumable);
        builder.AddProduct(SKU_BAT_PAN, ProductType.NonConsumable);
        builder.AddProduct(SKU_DED_PAN, ProductType.NonConsumable);
        builder.AddProduct(SKU_GREEN_PAN, ProductType.NonConsumable);
        builder.AddProduct(SKU_INDIPAN, ProductType.NonConsumable);
        builder.AddProduct(SKU_SUPER_PAN, ProductType.NonConsumable);
        builder.AddProduct(SKU_X2_REWARD, ProductType.Consumable);

        m_IsGooglePlayStoreSelected = Application.platform == RuntimePlatform.Android
                                      && module.androidStore == AndroidStore.GooglePlay;

        // Receipt validator built from the generated tangle data and the app identifier;
        // ProcessPurchase treats its security exception as an invalid purchase.
        validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier);

        // The result comes back asynchronously through OnInitialized or OnInitializeFailed on this
        // listener.
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Both references are assigned together in OnInitialized, so either being null means
    /// initialization has not completed.
    /// </summary>
    bool IsInitialized() {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Only logs. No retry is made here, so later buy and restore calls keep returning early.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error) {
        Debug.Log("OnInitializeFailed " + error);
    }

    /// <summary>
    /// Stores the references that IsInitialized checks, then logs each product's title, receipt
    /// state and localized price. No entitlement is granted from these receipts.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
        Debug.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

        for (int i = 0; i < m_StoreController.products.all.Length; i++) {
            Debug.Log(string.Format("Item {0} - has receipt {1} - price {2}", m_StoreController.products.all[i].metadata.localizedTitle,
                m_StoreController.products.all[i].hasReceipt, m_StoreController.products.all[i].metadata.localizedPriceString));

            if (m_StoreController.products.all[i].hasReceipt) {
                Debug.Log("Receipt " + m_StoreController.products.all[i].receipt);
            }
        }
    }

    /// <summary>
    /// Only logs; game state is unchanged.
    /// </summary>
    public void OnPurchaseFailed(Product i, PurchaseFailureReason p) {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            i.definition.storeSpecificId, p));
    }

    /// <summary>
    /// Unity IAP calls this for each completed transaction. A failed receipt check leaves game
    /// state untouched, but the method still reaches the same return.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
        var validPurchase = true; // Presume valid for platforms with no R.V.

        {
            try {
                // A receipt that fails the check throws IAPSecurityException. Exceptions of any
                // other type are not caught here and leave ProcessPurchase.
                var result = validator.Validate(args.purchasedProduct.receipt);

                // For informational purposes, we list the receipt(s)
                Debug.Log("Receipt is valid. Contents:");
                foreach (IPurchaseReceipt productReceipt in result) {
                    Debug.Log("Product ID: " + productReceipt.productID);
                    Debug.Log("Purchase date: " + productReceipt.purchaseDate);
                    Debug.Log("Receipt: " + productReceipt);
                }
            } catch (IAPSecurityException) {
                validPurchase = false;
            }
        }

        if (validPurchase) {
            // Coin packs add fixed amounts: small 15000, bronze 50000, silver 100000 and gold
            // 250000. For example, 20000 coins plus a gold pack gives 270000, which setMoneyGame
            // then saves.
            if (string.Equals(args.purchasedProduct.definition.id, SKU_SMALL, System.StringComparison.Ordinal)) {
                GameManager.Instance.MoneyGame += 15000;
                HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
                if (SDKManager.instance != null)
                    SDKManager.instance.LogEventBuySuccess("Purchase sucessfully SmallPackage");
                DialogController.Instance.ShowDialog("Purchase Succeeded");
            } else if (string.Equals(args.purchasedProduct.definition.id, SKU_BRON, System.StringComparison.Ordinal)) {
                GameManager.Instance.MoneyGame += 50000;
                HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
                if (SDKManager.instance != null)
                    SDKManager.instance.LogEventBuySuccess("Purchase sucessfully BronPackage");
                DialogController.Instance.ShowDialog("Purchase Succeeded");
            } else if (string.Equals(args.purchasedProduct.definition.id, SKU_SILIVER, System.StringComparison.Ordinal)) {
                GameManager.Instance.MoneyGame += 100000;
                HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
                if (SDKManager.instance != null)
                    SDKManager.instance.LogEventBuySuccess("Purchase sucessfully SliverPackage");
                DialogController.Instance.ShowDialog("Purchase Succeeded");
            } else if (string.Equals(args.purchasedProduct.definition.id, SKU_GOLD, System.StringComparison.Ordinal)) {
                GameManager.Instance.MoneyGame += 250000;
                HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
                if (SDKManager.instance != null)
                    SDKManager.instance.LogEventBuySuccess("Purchase sucessfully GlodPackage");
                DialogController.Instance.ShowDialog("Purchase Succeeded");
            } else if (string.Equals(args.purchasedProduct.definition.id, SKU_REMOVE_ADS, System.StringComparison.Ordinal)) {
                // The in-memory flag and the NoAds PlayerPrefs key are set together so they stay
                // equal, then the event notifies listeners.
                GameManager.Instance.noAds = 1;
                PlayerPrefs.SetInt("NoAds", 1);

                if (SDKManager.instance != null)
                    SDKManager.instance.LogEventBuySuccess("Purchase sucessfully Remove Ads");
                EventManager.Instance.TriggerEvent(new EventRemoveAdsDone());
                // Only this branch checks DialogController.Instance for null, and the character
                // branches show no dialog.
                if (DialogController.Instance != null) DialogController.Instance.ShowDialog("Purchase Succeeded");
            } else if (string.Equals(args.purchasedProduct.definition.id, SKU_DED_PAN, System.StringComparison.Ordinal)) {
                // Each character branch raises its own success event. The restore path unlocks the
                // same slots without raising these events.
                HelperScript.SetUnlockCharacter(0, 1);
                EventManager.Instance.TriggerEvent(new EventPurchaseSuccessDedPan());
                PlayerPrefs.SetInt("CHECK_PURCHASE_DED", 1);
            } else if (string.Equals(args.purchasedProduct.definition.id, SKU_GREEN_PAN, System.StringComparison.Ordinal)) {
                HelperScript.SetUnlockCharacter(1, 1);
                EventManager.Instance.TriggerEvent(new EventPurchaseSuccessGreenPan());
            } else if (string.Equals(args.purchasedProduct.definition.id, SKU_INDIPAN, System.StringComparison.Ordinal)) {
                HelperScript.SetUnlockCharacter(4, 1);
                EventManager.Instance.TriggerEvent(new EventPurchaseSuccessIndiPan());
                PlayerPrefs.SetInt("CHECK_PURCHASE_INDIPAN", 1);
            } else if (string.Equals(args.purchasedProduct.definition.id, SKU_SUPER_PAN, System.StringComparison.Ordinal)) {
                HelperScript.SetUnlockCharacter(2, 1);
                EventManager.Instance.TriggerEvent(new EventPurchaseSuccessSuperPan());
            } else if (string.Equals(args.purchasedProduct.definition.id, SKU_BAT_PAN, System.StringComparison.Ordinal)) {
                HelperScript.SetUnlockCharacter(3, 1);
                EventManager.Instance.TriggerEvent(new EventPurchaseSuccessBatPan());
            } else if (string.Equals(args.purchasedProduct.definition.id, SKU_X2_REWARD, System.StringComparison.Ordinal)) {
                // Grants nothing directly; any reward is left to listeners of
                // EventPurchaseSuccessX2Reward.
                EventManager.Instance.TriggerEvent(new EventPurchaseSuccessX2Reward());
                if (SDKManager.instance != null)
                    SDKManager.instance.LogEventBuySuccess("Purchase sucessfully x2 Reward");
            } else {
                // An unrecognized product is only logged, yet it still reaches the coin broadcast
                // and the Complete result below.
                Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
            }

            // Runs after every valid purchase, not only coin packs. It takes an event from the
            // pool, creates one if the pool returns null, and sends the current MoneyGame total.
            var event_sub_coin = PandaController.SubCoinPool.New();
            if (event_sub_coin == null) {
                event_sub_coin = new EventSubCoin();
            }

            event_sub_coin.ReciveCoins(GameManager.Instance.MoneyGame);
            EventManager.Instance.TriggerEvent(event_sub_coin);
        }

        // Complete tells Unity IAP the transaction is finished, so it is not redelivered. This
        // happens for invalid receipts and unrecognized products as well.
        return PurchaseProcessingResult.Complete;
    }
}
#endregion MY_FUNCTION
