/*
 * Sells the game's in-app products through Unity Purchasing and applies each completed purchase to
 * the player's saved data. Start calls InitializePurchasing, which registers all 27 SKU strings
 * and passes the configuration to UnityPurchasing.Initialize. OnInitialized then stores the
 * controller and extension references that IsInitialized, BuyProductID and RestorePurchases rely
 * on. A purchase starts with a SKU string passed to BuyConsumable, and the store answers later in
 * ProcessPurchase or OnPurchaseFailed. ProcessPurchase adds currency through ObscuredPrefs, sets
 * PlayerPrefs flags, or writes fighter and item entries with ES2.Save, then reloads the active
 * scene. Fighter purchases need FighterToPurchase to have set fighterString first, because the
 * purchased id alone does not name the fighter.
 */
using System;

using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage;

/// <summary>
/// Implementing IStoreListener is what lets UnityPurchasing.Initialize(this, builder) call back
/// into OnInitialized, OnInitializeFailed, ProcessPurchase and OnPurchaseFailed on this component.
/// </summary>
public class IAPManager : MonoBehaviour, IStoreListener
{
   public GameObject AddFreeBtnGO;
   public GameObject MyAdsGO;
   public GameObject ThankYouBorderGO;
   public Text DebugLogText;
   public GameObject SpecialOfferGO;
   public Text GlobalTextGO;
   public Store_Fighter storefighterScript;


   /// <summary>
   /// Both store references stay null until OnInitialized assigns them, and IsInitialized reports
   /// true only once both are set.
   /// </summary>
   private IStoreController m_StoreController;          // The Unity Purchasing system.
   private IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

   public static string kProductIDConsumable =   "consumable"; // General handle for the consumable product.

///       GOLD PACKS:    

   public static string SKU1 = "gold500"; 
   /// <summary>
   /// Each SKU string is used twice: as the product id registered with the builder, and as the id
   /// ProcessPurchase compares against with an ordinal match. The value must match the store
   /// listing exactly, case included, for the lookup and the grant to line up.
   /// </summary>
   public static string SKU2 = "gold1500";
   public static string SKU3 = "gold5000";
   public static string SKU4 = "gold10000";
   public static string SKU5 = "gold25000";
   public static string SKU6 = "gold50000";
   public static string SKU7 = "gold100000";
   public static string SKU8 = "gold200000";


///          FIGHTERS  (IN STORE):
   public static string SKU9 = "fighter599";
   /// <summary>
   /// The fighter ids differ only in store listing. Every one of them unlocks whatever fighter
   /// fighterString names when the purchase completes, not a fighter fixed to the id.
   /// </summary>
   public static string SKU10 = "fighter799";
   public static string SKU11 = "fighter999";
   public static string SKU12 = "fighter1199";
   public static string SKU13 = "fighter1399";
   public static string SKU14 = "fighter1599";

/// storebuttons:
   public static string SKU15 = "addfree";
   /// <summary>
   /// These ids grant flags, item entries, bundled fighters or bundled currency in ProcessPurchase.
   /// Most of them also set NoCommercial.
   /// </summary>
   public static string SKU16 = "bigwrestlerpack";
   public static string SKU17 = "smallwrestlerpack";
   public static string SKU18 = "starterpack";
   public static string SKU19 = "megapack";
   public static string SKU20 = "permiumpack";
   public static string SKU21 = "visualpack";
   public static string SKU22 = "superiorboost";
   public static string SKU23 = "halloweenpack"; 

        // ABILITY POINTS:
   public static string SKU24 = "abilitypoints200"; 
   /// <summary>
   /// These four ids add to MultiplayerAbillityPoints. That key is separate from the AbillityPoints
   /// key raised by the starter, mega and premium packs.
   /// </summary>
   public static string SKU25 = "abilitypoints500"; 
   public static string SKU26 = "abilitypoints1000";
   public static string SKU27 = "abilitypoints2000"; 

   private static string kProductNameAppleSubscription =  "com.unity3d.subscription.new";
   private static string kProductNameGooglePlaySubscription =  "com.unity3d.subscription.original";

     /// <summary>
     /// Holds the fighter name last passed to FighterToPurchase. The fighter SKU handlers read it
     /// when the store reports success, so it must be set before BuyConsumable is called for SKU9
     /// to SKU14.
     /// </summary>
     public string fighterString;
    static private Action<bool> pu;


    /// <summary>
    /// On a fresh instance m_StoreController is null, because only OnInitialized assigns it, so the
    /// first Start always begins initialization.
    /// </summary>
    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    /// <summary>
    /// Returns early once both store references exist. Otherwise it builds the product list and
    /// starts asynchronous initialization, and no purchase can go through until OnInitialized has
    /// run.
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

        builder.AddProduct(SKU1, ProductType.Consumable);
        // Every id, including the ad-removal and pack ids, is registered as Consumable. The store
        // therefore lets each be bought repeatedly and sends every completed purchase to
        // ProcessPurchase again.
        builder.AddProduct(SKU2, ProductType.Consumable);
        builder.AddProduct(SKU3, ProductType.Consumable);
        builder.AddProduct(SKU4, ProductType.Consumable);
        builder.AddProduct(SKU5, ProductType.Consumable);
        builder.AddProduct(SKU6, ProductType.Consumable);
        builder.AddProduct(SKU7, ProductType.Consumable);
        builder.AddProduct(SKU8, ProductType.Consumable);
        builder.AddProduct(SKU9, ProductType.Consumable);
        builder.AddProduct(SKU10, ProductType.Consumable);
        builder.AddProduct(SKU11, ProductType.Consumable);
        builder.AddProduct(SKU12, ProductType.Consumable);
        builder.AddProduct(SKU13, ProductType.Consumable);
        builder.AddProduct(SKU14, ProductType.Consumable);
        builder.AddProduct(SKU15, ProductType.Consumable);
        builder.AddProduct(SKU16, ProductType.Consumable);
        builder.AddProduct(SKU17, ProductType.Consumable);
        builder.AddProduct(SKU18, ProductType.Consumable);
        builder.AddProduct(SKU19, ProductType.Consumable);
        builder.AddProduct(SKU20, ProductType.Consumable);
        builder.AddProduct(SKU21, ProductType.Consumable);
        builder.AddProduct(SKU22, ProductType.Consumable);
        builder.AddProduct(SKU23, ProductType.Consumable);
        builder.AddProduct(SKU24, ProductType.Consumable);
        builder.AddProduct(SKU25, ProductType.Consumable);
        builder.AddProduct(SKU26, ProductType.Consumable);
        builder.AddProduct(SKU27, ProductType.Consumable);

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// Both references are set together in OnInitialized, so checking both guards against either
    /// being used before initialization has finished.
    /// </summary>
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Only stores the name, and the last call before a fighter purchase completes wins. The same
    /// string later becomes the Resources path "Fighters/&lt;name&gt;" and the base name of that
    /// fighter's save file in Save_Custom_SaveFile.
    /// </summary>
    public void FighterToPurchase(string FighterNameString)
    {
       fighterString = FighterNameString;
    }

    /// <summary>
    /// Forwards the string unchanged. An id that was not registered in InitializePurchasing is not
    /// found by WithID and ends in the failure log inside BuyProductID.
    /// </summary>
    public void BuyConsumable(string SKU_String)
   {
     // Buy the consumable product using its general identifier. Expect a response either
      // through ProcessPurchase or OnPurchaseFailed asynchronously.

      BuyProductID(SKU_String);
    }


    public void BuyNonConsumable()
    {
    }


    public void BuySubscription()
    {
    }


    /// <summary>
    /// Only starts a purchase when the store is initialized and the product was found and is
    /// available. In every other case it logs and returns without queuing the request, so the
    /// caller has to ask again.
    /// </summary>
    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log (string.Format("Purchasing product asychronously: '{0}'", product.definition.id));// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                // InitiatePurchase returns at once. The grant happens later in ProcessPurchase, or
                // nothing is granted and OnPurchaseFailed runs.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log ("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log ("BuyProductID FAIL. Not initialized.");
            // Starts initialization again, but the requested product is dropped. A later
            // BuyConsumable call is needed once OnInitialized has set the references.
            InitializePurchasing();
        }
    }

    // Restore purchases previously made by this customer. Some platforms automatically restore purchases. Apple currently requires explicit purchase restoration for IAP.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log ("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log ("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log ("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log ("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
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
    /// The store references stay null here, so later purchase attempts go through the
    /// not-initialized branch of BuyProductID, which calls InitializePurchasing again.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Copies a fighter prefab's appearance and stats into that fighter's own save file. The file
    /// is "&lt;Fighter_File_Name&gt;.txt", with one tag per value. FinalValues picks whether the
    /// five combat stats are stored as they are or divided by 10. A prefab named Fighter_File_Name
    /// must exist under a Resources/Fighters folder and carry a FighterStats component, because the
    /// method reads from it immediately.
    /// </summary>
    void Save_Custom_SaveFile(string Fighter_File_Name, bool FinalValues)
    {
        // Adds the name to ALL_MY_FIGHTERS.txt, and the tag is the fighter name itself. The
        // fighter SKU handlers write this same entry just before calling here.
        ES2.Save(Fighter_File_Name, "ALL_MY_FIGHTERS.txt" + "?tag=" + Fighter_File_Name);


        GameObject _Fighter = Resources.Load("Fighters/" + Fighter_File_Name) as GameObject;
        FighterStats _FighterStats = _Fighter.GetComponent<FighterStats>();

        // Every tag string here is a key that the loading side must use exactly as written. Some
        // differ from the field name: Afrof is stored under "Afro", Chinesef under "Chinese" and
        // WeightClassString under "weightclass".
        ES2.Save(_FighterStats.Name, Fighter_File_Name + ".txt" + "?tag=" + "Name"); 
        ES2.Save(_FighterStats.ShownName, Fighter_File_Name + ".txt" + "?tag=" + "ShownName");
        ES2.Save(_FighterStats.Skin_Name, Fighter_File_Name + ".txt" + "?tag=" + "Skin_Name");
        ES2.Save(_FighterStats.Surname, Fighter_File_Name + ".txt" + "?tag=" + "Surname");
        ES2.Save(_FighterStats.CountryName, Fighter_File_Name + ".txt" + "?tag=" + "CountryName");
        ES2.Save(_FighterStats.Prefab_MeshName, Fighter_File_Name + ".txt" + "?tag=" + "Prefab_MeshName");
        ES2.Save(_FighterStats.PantsBool, Fighter_File_Name + ".txt" + "?tag=" + "PantsBool");
        ES2.Save(_FighterStats.Shorts_Name, Fighter_File_Name + ".txt" + "?tag=" + "Shorts_Name");
        ES2.Save(_FighterStats.Gloves_Name, Fighter_File_Name + ".txt" + "?tag=" + "Gloves_Name");
        // HairColorSwitch is called before ColorSwitchInt is read, so the saved value is whatever
        // that call leaves in the field.
        _FighterStats.HairColorSwitch();
        var ColorEnum = _FighterStats.ColorSwitchInt;
        ES2.Save(ColorEnum, Fighter_File_Name + ".txt" + "?tag=" + "ColorEnum");          
        var ColorEnum_Beard = _FighterStats.ColorSwitchInt;
        ES2.Save(ColorEnum_Beard, Fighter_File_Name + ".txt" + "?tag=" + "ColorEnum_Beard");      
        ES2.Save(_FighterStats.NormalMap_Name, Fighter_File_Name + ".txt" + "?tag=" + "NormalMap_Name");
        ES2.Save(_FighterStats.SpecularMap_Name, Fighter_File_Name + ".txt" + "?tag=" + "SpecularMap_Name");
        ES2.Save(_FighterStats.Tattoo_Name, Fighter_File_Name + ".txt" + "?tag=" + "Tattoo_Name");
        ES2.Save(_FighterStats.Hair_Name, Fighter_File_Name + ".txt" + "?tag=" + "Hair_Name");
        ES2.Save(_FighterStats.Beard_Name, Fighter_File_Name + ".txt" + "?tag=" + "Beard_Name");
        ES2.Save(_FighterStats.Height, Fighter_File_Name + ".txt" + "?tag=" + "Height");
        ES2.Save(_FighterStats.Fat, Fighter_File_Name + ".txt" + "?tag=" + "Fat");
        ES2.Save(_FighterStats.Muscle, Fighter_File_Name + ".txt" + "?tag=" + "Muscle");
        ES2.Save(_FighterStats.Afrof, Fighter_File_Name + ".txt" + "?tag=" + "Afro");
        ES2.Save(_FighterStats.Chinesef, Fighter_File_Name + ".txt" + "?tag=" + "Chinese");

        // FinalValues true stores Health, Power, Speed, Stamina and Defense as the prefab holds
        // them. False stores each divided by 10f, so a prefab Health of 90 is saved as 9.0 and a
        // Power of 45 as 4.5.
        if (FinalValues == true)
        ES2.Save(_FighterStats.Health, Fighter_File_Name + ".txt" + "?tag=" + "Health");
        else
          ES2.Save(_FighterStats.Health/10f, Fighter_File_Name + ".txt" + "?tag=" + "Health");

        if (FinalValues == true)
          ES2.Save(_FighterStats.Power, Fighter_File_Name + ".txt" + "?tag=" + "Power");
        else         
         ES2.Save(_FighterStats.Power/10f, Fighter_File_Name + ".txt" + "?tag=" + "Power");

        if (FinalValues == true)
          ES2.Save(_FighterStats.Speed, Fighter_File_Name + ".txt" + "?tag=" + "Speed");
        else         
        ES2.Save(_FighterStats.Speed/10f, Fighter_File_Name + ".txt" + "?tag=" + "Speed");

       if (FinalValues == true)
          ES2.Save(_FighterStats.Stamina, Fighter_File_Name + ".txt" + "?tag=" + "Stamina");
        else
        ES2.Save(_FighterStats.Stamina/10f, Fighter_File_Name + ".txt" + "?tag=" + "Stamina");

          if (FinalValues == true)
          ES2.Save(_FighterStats.Defense, Fighter_File_Name + ".txt" + "?tag=" + "Defense");
        else 
        ES2.Save(_FighterStats.Defense/10f, Fighter_File_Name + ".txt" + "?tag=" + "Defense");
        
        ES2.Save(_FighterStats.IdleFloat, Fighter_File_Name + ".txt" + "?tag=" + "IdleFloat");
       // Weight_Classes runs before WeightClassString is read, and Fighting_Style runs before
       // fightingStyle and FightinStyle_String are read. The style is saved twice: once as its
       // enum cast to int and once as text.
       _FighterStats.Weight_Classes();
       ES2.Save(_FighterStats.WeightClassString, Fighter_File_Name + ".txt" + "?tag=" + "weightclass");
       _FighterStats.Fighting_Style();       
       ES2.Save((int)_FighterStats.fightingStyle, Fighter_File_Name + ".txt" + "?tag=" + "fightingStyleInt");
       ES2.Save(_FighterStats.FightinStyle_String, Fighter_File_Name + ".txt" + "?tag=" + "fightingStyle");
       ES2.Save(_FighterStats.haircolor, Fighter_File_Name + ".txt" + "?tag=" + "haircolor"); 
    }

    /// <summary>
    /// Called by Unity Purchasing for each completed transaction. The product id is compared
    /// ordinally against each SKU in turn, and the block for the matching id saves the reward and
    /// then reloads the active scene.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (string.Equals(args.purchasedProduct.definition.id, SKU1, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

           // Read, add, write on the obscured "Gold" key. With 1200 saved gold, buying gold500
           // stores 1700.
           var Gold = ObscuredPrefs.GetInt("Gold");
           Gold = Gold + 500;
           ObscuredPrefs.SetInt("Gold", Gold);
           // The reload is requested only after the reward has been saved, and it reuses the
           // current scene's name, so the same scene opens again.
           Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);

        }
         if (string.Equals(args.purchasedProduct.definition.id, SKU2, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

           var Gold = ObscuredPrefs.GetInt("Gold");
           Gold = Gold + 1500;
           ObscuredPrefs.SetInt("Gold", Gold);
           Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);
        }
         if (string.Equals(args.purchasedProduct.definition.id, SKU3, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

           var Gold = ObscuredPrefs.GetInt("Gold");
           Gold = Gold + 5000;
           ObscuredPrefs.SetInt("Gold", Gold);
            Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);
        }
         if (string.Equals(args.purchasedProduct.definition.id, SKU4, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

           var Gold = ObscuredPrefs.GetInt("Gold");
           Gold = Gold + 10000;
           ObscuredPrefs.SetInt("Gold", Gold);
            Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);
        }
        if (string.Equals(args.purchasedProduct.definition.id, SKU5, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

           var Gold = ObscuredPrefs.GetInt("Gold");
           Gold = Gold + 25000;
           ObscuredPrefs.SetInt("Gold", Gold);
            Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);
        }
        if (string.Equals(args.purchasedProduct.definition.id, SKU6, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

           var Gold = ObscuredPrefs.GetInt("Gold");
           Gold = Gold + 50000;
           ObscuredPrefs.SetInt("Gold", Gold);
            Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);
        }
        if (string.Equals(args.purchasedProduct.definition.id, SKU7, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

           var Gold = ObscuredPrefs.GetInt("Gold");
           Gold = Gold + 100000;
           ObscuredPrefs.SetInt("Gold", Gold);
            Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);
        }
        if (string.Equals(args.purchasedProduct.definition.id, SKU8, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

           var Gold = ObscuredPrefs.GetInt("Gold");
           Gold = Gold + 200000;
           ObscuredPrefs.SetInt("Gold", Gold);
            Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);
        }

              // Unlocks the fighter named by fighterString. After FighterToPurchase("X") and a
              // completed fighter599 purchase, ALL_MY_FIGHTERS.txt gains the entry "X", and X.txt
              // receives X's prefab stats unscaled because FinalValues is true.
              if (string.Equals(args.purchasedProduct.definition.id, SKU9, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
           // PurchasedFighter is written as 1 on every fighter purchase. It records that some
           // fighter was bought, not which one.
           ObscuredPrefs.SetInt("PurchasedFighter", 1);
           ES2.Save(fighterString, "ALL_MY_FIGHTERS.txt" + "?tag=" + fighterString); //save in file
           Save_Custom_SaveFile(fighterString, true);
           // Loads the entry just saved back from the list file, for the log.
           Debug.Log(ES2.Load<string>("ALL_MY_FIGHTERS.txt" + "?tag=" + fighterString));
           Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);

        }

        if (string.Equals(args.purchasedProduct.definition.id, SKU10, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
           ES2.Save(fighterString, "ALL_MY_FIGHTERS.txt" + "?tag=" + fighterString); //save in file
           Save_Custom_SaveFile(fighterString, true);
            ObscuredPrefs.SetInt("PurchasedFighter", 1);
           Debug.Log(ES2.Load<string>("ALL_MY_FIGHTERS.txt" + "?tag=" + fighterString));
           Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);

        }

        if (string.Equals(args.purchasedProduct.definition.id, SKU11, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
           ES2.Save(fighterString, "ALL_MY_FIGHTERS.txt" + "?tag=" + fighterString); //save in file
           Save_Custom_SaveFile(fighterString, true);
            ObscuredPrefs.SetInt("PurchasedFighter", 1);
           Debug.Log(ES2.Load<string>("ALL_MY_FIGHTERS.txt" + "?tag=" + fighterString));
           Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);

        }

          if (string.Equals(args.purchasedProduct.definition.id, SKU12, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
           ES2.Save(fighterString, "ALL_MY_FIGHTERS.txt" + "?tag=" + fighterString); //save in file
            ObscuredPrefs.SetInt("PurchasedFighter", 1);
           Save_Custom_SaveFile(fighterString, true);
           Debug.Log(ES2.Load<string>("ALL_MY_FIGHTERS.txt" + "?tag=" + fighterString));
            ObscuredPrefs.SetInt("PurchasedFighter", 1);
           Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);

        }

          if (string.Equals(args.purchasedProduct.definition.id, SKU13, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
           ES2.Save(fighterString, "ALL_MY_FIGHTERS.txt" + "?tag=" + fighterString); //save in file
           Save_Custom_SaveFile(fighterString, true);
            ObscuredPrefs.SetInt("PurchasedFighter", 1);
           Debug.Log(ES2.Load<string>("ALL_MY_FIGHTERS.txt" + "?tag=" + fighterString));
           Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);

        }

          if (string.Equals(args.purchasedProduct.definition.id, SKU14, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
           ES2.Save(fighterString, "ALL_MY_FIGHTERS.txt" + "?tag=" + fighterString); //save in file
           Save_Custom_SaveFile(fighterString, true);
            ObscuredPrefs.SetInt("PurchasedFighter", 1);
           Debug.Log(ES2.Load<string>("ALL_MY_FIGHTERS.txt" + "?tag=" + fighterString));
           Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);

        }

         if (string.Equals(args.purchasedProduct.definition.id, SKU15, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
           // NoCommercial is kept in ObscuredPrefs, while the pack flags below go into plain
           // PlayerPrefs. Code reading them has to use the matching store for each key.
           ObscuredPrefs.SetInt("NoCommercial", 1);
           Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);
        }


        // Grants the same four named fighters as the small pack, but with FinalValues true, so
        // their stats are saved at full prefab values. It sets both wrestler-pack flags.
        if (string.Equals(args.purchasedProduct.definition.id, SKU16, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            ObscuredPrefs.SetInt("NoCommercial", 1);
           // Stored with PlayerPrefs, not ObscuredPrefs. The key text is what the rest of the game
           // must look up.
           PlayerPrefs.SetInt("bigwrestlerpack",1);
           PlayerPrefs.SetInt("smallwrestlerpack",1);
           Save_Custom_SaveFile("Halk",true);
           Save_Custom_SaveFile("Johny"   ,true);
           Save_Custom_SaveFile("Reck"   ,true);
           Save_Custom_SaveFile("Cold" ,true);

            Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);
        }

        // Saves the same four fighters with FinalValues false, so each combat stat is a tenth of
        // the prefab value: a Speed of 60 becomes 6.0. It sets the same two pack flags as the big
        // pack.
        if (string.Equals(args.purchasedProduct.definition.id, SKU17, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            ObscuredPrefs.SetInt("NoCommercial", 1);
           PlayerPrefs.SetInt("bigwrestlerpack",1);
           PlayerPrefs.SetInt("smallwrestlerpack",1);
           Save_Custom_SaveFile("Halk",false);
           Save_Custom_SaveFile("Johny",false);
           Save_Custom_SaveFile("Reck",false);
           Save_Custom_SaveFile("Cold",false);
           
           Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);
        }

        // Adds a fixed bundle: 200 gold, 50 Boosts and 200 AbillityPoints. For example, 100 gold,
        // 0 Boosts and 30 points become 300, 50 and 230.
        if (string.Equals(args.purchasedProduct.definition.id, SKU18, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            ObscuredPrefs.SetInt("NoCommercial", 1);
           PlayerPrefs.SetInt("starterpack",1);
           var Gold = ObscuredPrefs.GetInt("Gold");
           Gold = Gold + 200;
           ObscuredPrefs.SetInt("Gold", Gold);

           var Boosts = ObscuredPrefs.GetInt("Boosts");
           Boosts = Boosts+50;
           ObscuredPrefs.SetInt("Boosts", Boosts);

           // The key "AbillityPoints" is used exactly as spelled, and the other readers of this
           // value must match it.
           var abilitypoints = ObscuredPrefs.GetInt("AbillityPoints");
           abilitypoints = abilitypoints + 200;
           ObscuredPrefs.SetInt("AbillityPoints", abilitypoints);

            Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);
        }
        
        // Same pattern as the starter pack with larger amounts: +1000 gold, +500 Boosts and +1000
        // AbillityPoints, plus the "megapack" flag.
        if (string.Equals(args.purchasedProduct.definition.id, SKU19, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            ObscuredPrefs.SetInt("NoCommercial", 1);
        
           PlayerPrefs.SetInt("megapack",1);
           var Gold = ObscuredPrefs.GetInt("Gold");
           Gold = Gold + 1000;
           ObscuredPrefs.SetInt("Gold", Gold);

           var Boosts = ObscuredPrefs.GetInt("Boosts");
           Boosts = Boosts+500;
           ObscuredPrefs.SetInt("Boosts", Boosts);

           var abilitypoints = ObscuredPrefs.GetInt("AbillityPoints");
           abilitypoints = abilitypoints + 1000;
           ObscuredPrefs.SetInt("AbillityPoints", abilitypoints);

            Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);

        }
        // Adds 500 gold, 200 Boosts and 500 AbillityPoints. The flag is written under the
        // PlayerPrefs key "premiumpack".
        if (string.Equals(args.purchasedProduct.definition.id, SKU20, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            ObscuredPrefs.SetInt("NoCommercial", 1);
            PlayerPrefs.SetInt("premiumpack",1);
           var Gold = ObscuredPrefs.GetInt("Gold");
           Gold = Gold + 500;
           ObscuredPrefs.SetInt("Gold", Gold);

           var Boosts = ObscuredPrefs.GetInt("Boosts");
           Boosts = Boosts+200;
           ObscuredPrefs.SetInt("Boosts", Boosts);

           var abilitypoints = ObscuredPrefs.GetInt("AbillityPoints");
           abilitypoints = abilitypoints + 500;
           ObscuredPrefs.SetInt("AbillityPoints", abilitypoints);


            Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);
        }

        // Unlocks cosmetic items by saving each item name into its category list file, with the
        // item name as the tag. Three gloves and three shorts are saved, plus one tattoo.
        if (string.Equals(args.purchasedProduct.definition.id, SKU21, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            ObscuredPrefs.SetInt("NoCommercial", 1);
           PlayerPrefs.SetInt("visualpack",1);

           ES2.Save("Gloves 17", "ALL_MY_GLOVES.txt" + "?tag=" + "Gloves 17");
           ES2.Save("Shorts 29", "ALL_MY_SHORTS.txt" + "?tag=" + "Shorts 29");
           ES2.Save("Gloves 28", "ALL_MY_GLOVES.txt" + "?tag=" + "Gloves 28");
           ES2.Save("Shorts 34", "ALL_MY_SHORTS.txt" + "?tag=" + "Shorts 34");
            ES2.Save("Gloves 26", "ALL_MY_GLOVES.txt" + "?tag=" + "Gloves 26");
           ES2.Save("Shorts 33", "ALL_MY_SHORTS.txt" + "?tag=" + "Shorts 33");

           ES2.Save("Tattoo S 1", "ALL_MY_TATTOO.txt" + "?tag=" + "Tattoo S 1");
           Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);
        }
        // Sets only the SuperiorBoost flag. Unlike the other packs it does not set NoCommercial.
        if (string.Equals(args.purchasedProduct.definition.id, SKU22, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
           ObscuredPrefs.SetInt("SuperiorBoost",1);
            Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);
        }

          // Saves one glove, one shorts entry, one tattoo and three entries in ALL_MY_HAIRS.txt,
          // each tagged by its own name, and sets the "halloweenpack" flag.
          if (string.Equals(args.purchasedProduct.definition.id, SKU23, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            ObscuredPrefs.SetInt("NoCommercial", 1);
           PlayerPrefs.SetInt("halloweenpack",1);

           ES2.Save("Gloves Z", "ALL_MY_GLOVES.txt" + "?tag=" + "Gloves Z");
           ES2.Save("Shorts Zombie", "ALL_MY_SHORTS.txt" + "?tag=" + "Shorts Zombie");
           ES2.Save("Tattoo skeleton", "ALL_MY_TATTOO.txt" + "?tag=" + "Tattoo skeleton");
           ES2.Save("Hat", "ALL_MY_HAIRS.txt" + "?tag=" + "Hat");
           ES2.Save("Hat Witch", "ALL_MY_HAIRS.txt" + "?tag=" + "Hat Witch");
           ES2.Save("Cilinder", "ALL_MY_HAIRS.txt" + "?tag=" + "Cilinder");
             Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);
        }

              // Adds 200 to MultiplayerAbillityPoints. The following three blocks do the same with
              // 500, 1000 and 2000.
              if (string.Equals(args.purchasedProduct.definition.id, SKU24, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
           var abilitypoints = ObscuredPrefs.GetInt("MultiplayerAbillityPoints");
           abilitypoints = abilitypoints + 200;
           ObscuredPrefs.SetInt("MultiplayerAbillityPoints", abilitypoints);
            Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);

        }

              if (string.Equals(args.purchasedProduct.definition.id, SKU25, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
           var abilitypoints = ObscuredPrefs.GetInt("MultiplayerAbillityPoints");
           abilitypoints = abilitypoints + 500;
           ObscuredPrefs.SetInt("MultiplayerAbillityPoints", abilitypoints);
           Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);

        }

              if (string.Equals(args.purchasedProduct.definition.id, SKU26, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
           var abilitypoints = ObscuredPrefs.GetInt("MultiplayerAbillityPoints");
           abilitypoints = abilitypoints + 1000;
           ObscuredPrefs.SetInt("MultiplayerAbillityPoints", abilitypoints);
           Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);

        }
              if (string.Equals(args.purchasedProduct.definition.id, SKU27, StringComparison.Ordinal))
        {
           
           Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
           var abilitypoints = ObscuredPrefs.GetInt("MultiplayerAbillityPoints");
           abilitypoints = abilitypoints + 2000;
           ObscuredPrefs.SetInt("MultiplayerAbillityPoints", abilitypoints);
           Scene scene = SceneManager.GetActiveScene();
           SceneManager.LoadSceneAsync(scene.name);
        }
        else
        {
           
           Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }


    // Complete tells Unity Purchasing the transaction is finished, so it is not delivered to
    // ProcessPurchase again. The rewards must therefore already be saved at this point.
    return PurchaseProcessingResult.Complete;


    }

    /// <summary>
    /// Only logs the store-specific id and the failure reason. No save data is changed, and
    /// fighterString keeps its value for a retry.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
 }
