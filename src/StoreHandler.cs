/*
 * Holds the product identifier strings for gold, fighter and pack purchases, a license key
 * constant, and inspector references to store UI objects and a debug text. Awake stores the
 * component in a private static Instance property. Only this class can reach that property, and
 * each StoreHandler that wakes replaces the one stored before it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;


public class StoreHandler : MonoBehaviour
{
    /// <summary>
    /// These are const, so other classes read them as StoreHandler.SKU1 and onward, and their
    /// values are compiled into each caller.
    /// </summary>
    public const string SKU1 = "gold500";
    public const string SKU2 = "gold1500";
    public const string SKU3 = "gold5000";
    public const string SKU4 = "gold10000";
    public const string SKU5 = "gold25000";
    public const string SKU6 = "gold50000";
    public const string SKU7 = "gold100000";
    public const string SKU8 = "gold200000";
    public const string SKU9 = "fighter599";
    public const string SKU10 = "fighter799";
    public const string SKU11 = "fighter999";
    public const string SKU12 = "fighter1199";
    public const string SKU13 = "fighter1399";
    public const string SKU14 = "fighter1599";
    public const string SKU15 = "addfree";
    public const string SKU16 = "bigwrestlerpack";
    public const string SKU17 = "smallwrestlerpack";
    public const string SKU18 = "starterpack";
    public const string SKU19 = "megapack";
    public const string SKU20 = "permiumpack";
    public const string SKU21 = "visualpack";
    public const string googleKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

    public GameObject AddFreeBtnGO, MyAdsGO, ThankYouBorderGO;
    public Text DebugLogText;

    public bool FullVersionBool;

    public Text GlobalTextGO;

    private static StoreHandler Instance { get; set; }

    void Awake()
    {
        Instance = this;
    }

    public void TEST123()
    {
    }

}
