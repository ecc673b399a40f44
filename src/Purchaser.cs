/*
 * Sells in-app products through Unity IAP and records each purchase as a 0/1 flag in a static int
 * that is mirrored to PlayerPrefs. Start loads every flag and, if the static store controller is
 * still null, begins asynchronous store initialization. OnInitialized then stores the controller
 * and extension provider that BuyProductID and RestorePurchases need. Each public buy method
 * checks its flag and asks BuyProductID to start a purchase. The result comes back through
 * ProcessPurchase, which sets the matching flag to 1 and saves it, or through OnPurchaseFailed,
 * which only logs. Purchase attempts made before OnInitialized has run are logged and dropped.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Played by the four item buy methods before their flag check, so it sounds even when no
    /// purchase starts. It must be assigned in the Inspector, or those methods throw before
    /// reaching BuyProductID.
    /// </summary>
    public AudioSource audiopur;

    /// <summary>
    /// Ownership flags, one per character product. A flag is 1 once ProcessPurchase has recorded
    /// the purchase; otherwise it holds the value loaded in Start, which is 0 when nothing is
    /// stored. Because they are static, they are shared by every Purchaser instance and keep their
    /// values across scene loads for the rest of the session.
    /// </summary>
    public static int parrot_int;
    public static int rat_int;
    public static int frog_int;
    public static int rabbit_int;
    public static int cat_int;
    public static int penguin_int;
    public static int fish_int;
    public static int crab_int;
    public static int dog_int;
    public static int dragon_int;
    public static int pumpkin_int;
    public static int duck_int;
    public static int lion_int;
    public static int monster_int;
    public static int tortoise_int;
    public static int zombie_int;
    public static int rhino_int;
    public static int cockroach_int;
    public static int shark_int;
    public static int skull_int;

    /// <summary>
    /// Flags for the four item products, kept exactly like the character flags. These products are
    /// registered as consumable, but a flag of 1 still stops their buy methods from starting
    /// another purchase.
    /// </summary>
    public static int doublescorecoin_int;
    public static int revive_int;
    public static int thousandcoins_int;
    public static int bouquet_int;

    /// <summary>
    /// PlayerPrefs keys under which ProcessPurchase saves each flag and Start reads it back.
    /// Changing a key means a previously saved value is no longer found, so that flag keeps its
    /// current in-memory value instead of the stored purchase.
    /// </summary>
    public string parrot_pref = "parrot_pref";

    public string rat_pref = "rat_pref";

    public string frog_pref = "frog_pref";

    public string rabbit_pref = "rabbit_pref";

    public string cat_pref = "cat_pref";

    public string penguin_pref = "penguin_pref";

    public string fish_pref = "fish_pref";

    public string crab_pref = "crab_pref ";

    public string dog_pref = "dog_pref";

    public string dragon_pref = "dragon_pref";

    public string pumpkin_pref = "pumpkin_pref";

    public string duck_pref = "duck_pref";

    public string lion_pref = "lion_pref";

    public string monster_pref = "monster_pref";

    public string tortoise_pref = "tortoise_pref";

    public string zombie_pref = "zombie_pref";

    public string rhino_pref = "rhino_pref";

    public string cockroach_pref = "cockroach_pref";

    public string shark_pref = "shark_pref";

    public string skull_pref = "skull_pref";

    public string doublescorecoin_pref = "doublescorecoin_pref";

    public string revive_pref = "revive_pref";

    public string thousandcoins_pref = "thousandcoins_pref";
    public string bouquet_pref = "bouquet_pref";

    /// <summary>
    /// Store product identifiers. The same string is registered with the builder, looked up with
    /// WithID in BuyProductID and compared ordinally in ProcessPurchase, so it must match the
    /// store's product ID exactly, including case.
    /// </summary>
    public static string char_parrot = "com.zalvatec.slipslop.parrot_01";
    public static string char_rat = "com.zalvatec.slipslop.rat_01";
    public static string char_frog = "com.zalvatec.slipslop.frog_01";
    public static string char_rabbit = "com.zalvatec.slipslop.rabbit_01";
    public static string char_cat = "com.zalvatec.slipslop.cat_01";
    public static string char_penguin = "com.zalvatec.slipslop.penguin_01";
    public static string char_fish = "com.zalvatec.slipslop.fish_01";
    public static string char_crab = "com.zalvatec.slipslop.crab_01";
    public static string char_dog = "com.zalvatec.slipslop.dog_01";
    public static string char_dragon = "com.zalvatec.slipslop.dragon_01";
    public static string char_pumpkin = "com.zalvatec.slipslop.pumpkin_01";
    public static string char_duck = "com.zalvatec.slipslop.duck_01";
    public static string char_lion = "com.zalvatec.slipslop.lion_01";
    public static string char_monster = "com.zalvatec.slipslop.monster_01";
    public static string char_tortoise = "com.zalvatec.slipslop.tortoise_01";
    public static string char_zombie = "com.zalvatec.slipslop.zombie_01";
    public static string char_rhino = "com.zalvatec.slipslop.rhino_01";
    public static string char_cockroach = "com.zalvatec.slipslop.cockroach_01";
    public static string char_shark = "com.zalvatec.slipslop.shark_01";
    public static string char_skull = "com.zalvatec.slipslop.skull_01";

    /// <summary>
    /// Identifiers for the item products, which go through the same register, buy and process path
    /// as the characters.
    /// </summary>
    public static string char_doublescorecoin = "com.zalvatec.slipslop.doublescorecoin_01";
    public static string char_revive = "com.zalvatec.slipslop.revive_01";
    public static string char_thousandcoins = "com.zalvatec.slipslop.thousandcoins_01";
    public static string char_bouquet = "com.zalvatec.slipslop.bouquet_01";

    private static string kProductNameAppleSubscription = "com.ZalvaTec.Slipslop";
    private static string kProductNameGooglePlaySubscription = "com.ZalvaTec.Slipslop";

    /// <summary>
    /// Set only in OnInitialized. They are static, so a later Purchaser instance finds them already
    /// set and its Start skips re-initializing. IsInitialized needs both to be non-null, and only
    /// RestorePurchases uses the extension provider.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;



    /// <summary>
    /// Starts store setup at most once per session, then loads every saved flag. PlayerPrefs.GetInt
    /// falls back to the flag's current static value, so a key that was never saved leaves the flag
    /// unchanged. On first launch that value is 0, and a purchase recorded earlier in the session
    /// is not cleared. The flags load synchronously, while the store initialization finishes later.
    /// </summary>
    void Start()
    

    {

        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }

        parrot_int = PlayerPrefs.GetInt(parrot_pref, parrot_int);
        rat_int = PlayerPrefs.GetInt(rat_pref, rat_int);
        frog_int = PlayerPrefs.GetInt(frog_pref, frog_int);
        rabbit_int = PlayerPrefs.GetInt(rabbit_pref, rabbit_int);
        cat_int = PlayerPrefs.GetInt(cat_pref, cat_int);
        penguin_int = PlayerPrefs.GetInt(penguin_pref, penguin_int);
        fish_int = PlayerPrefs.GetInt(fish_pref, fish_int);
        crab_int = PlayerPrefs.GetInt(crab_pref, crab_int);
        dog_int = PlayerPrefs.GetInt(dog_pref, dog_int);
        dragon_int = PlayerPrefs.GetInt(dragon_pref, dragon_int);
        pumpkin_int = PlayerPrefs.GetInt(pumpkin_pref, pumpkin_int);
        duck_int = PlayerPrefs.GetInt(duck_pref, duck_int);
        lion_int = PlayerPrefs.GetInt(lion_pref, lion_int);
        monster_int = PlayerPrefs.GetInt(monster_pref, monster_int);
        tortoise_int = PlayerPrefs.GetInt(tortoise_pref, tortoise_int);
        zombie_int = PlayerPrefs.GetInt(zombie_pref, zombie_int);
        rhino_int = PlayerPrefs.GetInt(rhino_pref, rhino_int);
        cockroach_int = PlayerPrefs.GetInt(cockroach_pref, cockroach_int);
        shark_int = PlayerPrefs.GetInt(shark_pref, shark_int);
        skull_int = PlayerPrefs.GetInt(skull_pref, skull_int);
        doublescorecoin_int = PlayerPrefs.GetInt(doublescorecoin_pref, doublescorecoin_int);
        revive_int = PlayerPrefs.GetInt(revive_pref, revive_int);
        thousandcoins_int = PlayerPrefs.GetInt(thousandcoins_pref, thousandcoins_int);
        bouquet_int = PlayerPrefs.GetInt(bouquet_pref, bouquet_int);

        PlayerPrefs.Save();



    }


   



    /// <summary>
    /// Registers every product ID with the builder and hands this listener to
    /// UnityPurchasing.Initialize. The result arrives later in OnInitialized or OnInitializeFailed.
    /// The early return only works once OnInitialized has stored both references, so a second call
    /// made before then starts another initialization.
    /// </summary>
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
        builder.AddProduct(char_parrot, ProductType.Consumable);
        // Every product, characters and items alike, is registered as Consumable. An ID left out
        // of this list is not found by WithID in BuyProductID, so its buy method only logs a
        // failure.
        builder.AddProduct(char_rat, ProductType.Consumable);
        builder.AddProduct(char_frog, ProductType.Consumable);
        builder.AddProduct(char_rabbit, ProductType.Consumable); 
        builder.AddProduct(char_cat, ProductType.Consumable);
        builder.AddProduct(char_penguin, ProductType.Consumable);
        builder.AddProduct(char_fish, ProductType.Consumable);
        builder.AddProduct(char_crab, ProductType.Consumable);
        builder.AddProduct(char_dog, ProductType.Consumable);
        builder.AddProduct(char_dragon, ProductType.Consumable);
        builder.AddProduct(char_pumpkin, ProductType.Consumable);
        builder.AddProduct(char_duck, ProductType.Consumable);
        builder.AddProduct(char_lion, ProductType.Consumable);
        builder.AddProduct(char_monster, ProductType.Consumable);
        builder.AddProduct(char_tortoise, ProductType.Consumable);
        builder.AddProduct(char_zombie, ProductType.Consumable);
        builder.AddProduct(char_rhino, ProductType.Consumable);
        builder.AddProduct(char_cockroach, ProductType.Consumable);
        builder.AddProduct(char_shark, ProductType.Consumable);
        builder.AddProduct(char_skull, ProductType.Consumable);

        builder.AddProduct(char_doublescorecoin, ProductType.Consumable);
        builder.AddProduct(char_revive, ProductType.Consumable);
        builder.AddProduct(char_thousandcoins, ProductType.Consumable);
        builder.AddProduct(char_bouquet, ProductType.Consumable);

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// Becomes true only after OnInitialized has run. OnInitializeFailed leaves both references
    /// null, so every later purchase or restore attempt is logged and refused.
    /// </summary>
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    /// <summary>
    /// Every character buy method follows this pattern: if the product's flag isn't 1, it asks
    /// BuyProductID to start the purchase; otherwise it does nothing. The flag only becomes 1 in
    /// ProcessPurchase, so tapping again while a purchase is still pending calls BuyProductID a
    /// second time.
    /// </summary>
    public void    rat()
    {
        if (rat_int != 1)
        {
            BuyProductID(char_rat);


        }
    }
    public void parrot()
    {
        
        if (parrot_int != 1)
        {
            BuyProductID(char_parrot);

           

        }


        

    }

    public void frog()
    {

        
        if (frog_int != 1)
        {
            BuyProductID(char_frog);


        }
    }
    public void rabbit()
    {
        if (rabbit_int != 1)
        {
            BuyProductID(char_rabbit);

        }
    }
    public void cat()
    {

        if (cat_int != 1)
        {
            BuyProductID(char_cat);


        }
    }
    public void penguin()
    {
        if (penguin_int != 1)
        {
            BuyProductID(char_penguin);

        }
    }
    public void fish()
    {
        if (fish_int != 1)
        {
            BuyProductID(char_fish);

        }
    }

    public void crab()
    {
        if (crab_int != 1)
        {
            BuyProductID(char_crab);

        }
    }
    public void dog()
    {
        if (dog_int != 1)
        {
            BuyProductID(char_dog);
        }
    }
    public void dragon()
    {
        if (dragon_int != 1)
        {
            BuyProductID(char_dragon);

        }

    }
    public void pumpkin()
    {


        if (pumpkin_int != 1)
        {
            BuyProductID(char_pumpkin);



        }
    }
    public void duck()
    {
        if (duck_int != 1)
        {
            BuyProductID(char_duck);

        }
    }
    public void lion()
    {
        if (lion_int != 1)
        {
            BuyProductID(char_lion);

        }
    }
    public void monster()
    {
        if (monster_int != 1)
        {
            BuyProductID(char_monster);


        }
    }
    public void tortoise()
    {
        if (tortoise_int != 1)
        {
            BuyProductID(char_tortoise);

        }
    }
    public void zombie()
    {
        if (zombie_int != 1)
        {
            BuyProductID(char_zombie);

        }
    }
    public void rhino()
    {
        if (rhino_int != 1)
        {
            BuyProductID(char_rhino);

        }
    }
    public void cockroach()
    {
        if (cockroach_int != 1)
        {
            BuyProductID(char_cockroach);

        }
    }
    public void shark()
    {
        if (shark_int != 1)
        {
            BuyProductID(char_shark);

        }
    }
    public void skull()
    {
        if (skull_int != 1)
        {
            BuyProductID(char_skull);

        }
    }

    /// <summary>
    /// The item buy methods differ from the character ones only in playing audiopur first, on every
    /// call, before the flag is checked.
    /// </summary>
    public void doublescorecoin()
    {
        audiopur.Play();
        // Once ProcessPurchase has set this flag to 1 and saved it, this method no longer starts a
        // purchase, even after a restart, because Start reloads the saved 1.
        if (doublescorecoin_int != 1)
        {
            BuyProductID(char_doublescorecoin);
        }
    }

    public void revive()
    {

        audiopur.Play();
        if (revive_int != 1)
        {
            BuyProductID(char_revive);
        }
    }

    public void thousandcoins()
    {

        audiopur.Play();
        if (thousandcoins_int != 1)
        {
            BuyProductID(char_thousandcoins);
        }
    }

    public void bouquet()
    {
        audiopur.Play();
        if (bouquet_int != 1)
        {
            BuyProductID(char_bouquet);
        }
    }

    // Invoked when the "Buy Subscription" button was clicked.
    public void BuySubscription()
    {
    }


    /// <summary>
    /// Takes a product ID from a buy method and starts a store purchase only if the store is
    /// initialized and the product is known and purchasable. Every failure path only writes a log,
    /// so the caller gets no result back. Ownership is granted later and elsewhere, in
    /// ProcessPurchase.
    /// </summary>
    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // WithID returns null for an ID that was not registered in InitializePurchasing.
            // availableToPurchase can still be false for a registered product that the store did
            // not confirm during initialization.
            if (product != null && product.availableToPurchase)
            {
                // InitiatePurchase returns right away, so the UI can't treat the product as owned
                // until ProcessPurchase sets its flag.
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP.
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
            apple.RestoreTransactions((result) => {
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


    // --- IStoreListener

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    /// <summary>
    /// This method only logs. The store references stay null and nothing here retries, so purchases
    /// keep failing with "Not initialized" until InitializePurchasing runs again, for example from
    /// a later Start that still finds the static controller null.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Called by Unity IAP for each completed purchase and for each purchase restored through
    /// RestorePurchases. It compares the product's definition id ordinally, exact and
    /// case-sensitive, against each known ID. The matching branch sets that flag to 1, writes it
    /// under its key and saves PlayerPrefs at once. All IDs differ, so the order of the branches
    /// does not change which one runs.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (String.Equals(args.purchasedProduct.definition.id, char_rat, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // For example, buying the rat product sets rat_int to 1, writes 1 under rat_pref and
            // saves it. The next Start then reads 1, and rat() no longer starts a purchase.
            rat_int = 1;
            // The key field is used here, not the product ID, so Start must read the flag back
            // through the same field.
            PlayerPrefs.SetInt(rat_pref, rat_int);
            // Saving right away keeps the purchase even if the app is killed before PlayerPrefs
            // would otherwise be written to disk.
            PlayerPrefs.Save();

        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_parrot, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            parrot_int = 1;
            PlayerPrefs.SetInt(parrot_pref, parrot_int);
            PlayerPrefs.Save();

        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_frog, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            frog_int = 1;
            PlayerPrefs.SetInt(frog_pref, frog_int);
            PlayerPrefs.Save();

        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_rabbit, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            rabbit_int = 1;
            PlayerPrefs.SetInt(rabbit_pref, rabbit_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_skull, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            skull_int = 1;
            PlayerPrefs.SetInt(skull_pref, skull_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_cat, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            cat_int = 1;
            PlayerPrefs.SetInt(cat_pref, cat_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_penguin, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            penguin_int = 1;
            PlayerPrefs.SetInt(penguin_pref, penguin_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_fish, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            fish_int = 1;
            PlayerPrefs.SetInt(fish_pref, fish_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_crab, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            crab_int = 1;
            PlayerPrefs.SetInt(crab_pref, crab_int);
            PlayerPrefs.Save();
        }



        else if (String.Equals(args.purchasedProduct.definition.id, char_dog, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            dog_int = 1;
            PlayerPrefs.SetInt(dog_pref, dog_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_dragon, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            dragon_int = 1;
            PlayerPrefs.SetInt(dragon_pref, dragon_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_pumpkin, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            pumpkin_int = 1;
            PlayerPrefs.SetInt(pumpkin_pref, pumpkin_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_duck, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            duck_int = 1;
            PlayerPrefs.SetInt(duck_pref, duck_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_lion, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            lion_int = 1;
            PlayerPrefs.SetInt(lion_pref, lion_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_monster, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            monster_int = 1;
            PlayerPrefs.SetInt(monster_pref, monster_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_tortoise, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            tortoise_int = 1;
            PlayerPrefs.SetInt(tortoise_pref, tortoise_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_zombie, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            zombie_int = 1;
            PlayerPrefs.SetInt(zombie_pref, zombie_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_rhino, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            rhino_int = 1;
            PlayerPrefs.SetInt(rhino_pref, rhino_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_cockroach, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            cockroach_int = 1;
            PlayerPrefs.SetInt(cockroach_pref, cockroach_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_shark, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            shark_int = 1;
            PlayerPrefs.SetInt(shark_pref, shark_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_doublescorecoin, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The item products are recorded as a lasting 1 flag, just like the characters.
            // Nothing here grants an amount or resets the flag, so buying one of these consumables
            // again leaves the stored state unchanged.
            doublescorecoin_int = 1;
            PlayerPrefs.SetInt(doublescorecoin_pref, doublescorecoin_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_revive, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            revive_int = 1;
            PlayerPrefs.SetInt(revive_pref, revive_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_thousandcoins, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            thousandcoins_int = 1;
            PlayerPrefs.SetInt(thousandcoins_pref, thousandcoins_int);
            PlayerPrefs.Save();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, char_bouquet, StringComparison.Ordinal))
        {

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));



            bouquet_int = 1;



            PlayerPrefs.SetInt(bouquet_pref, bouquet_int);



            PlayerPrefs.Save();
        }


        // Or ... an unknown product has been purchased by this user. Fill in additional products here....
        else
        {
            // An unrecognized ID changes no flag, but the method still returns Complete below, so
            // the store treats the transaction as delivered and does not send it again.
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));


        }


        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Only logs, using the store-specific ID. No flag changes, so the buy method can simply be
    /// called again.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
