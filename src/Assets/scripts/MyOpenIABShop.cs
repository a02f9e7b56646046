/*
 * Turns in-app purchase and billing events into rewards and status text for the store screen.
 * Billing and restore handlers mostly write messages to DebugLogText, while OnPurchaseSucceded
 * maps each SKU string to its reward: gold packs add to the stored Gold total, fighter SKUs hand
 * off to Store_Fighter, and the ad-free and bundle SKUs switch ads off, hide the ad-free button
 * and banner, and grant items. Currency and NoCommercial live in ObscuredPrefs, pack ownership
 * flags in PlayerPrefs, and fighter and cosmetic unlocks in ES2 files, with Save_Custom_SaveFile
 * writing one fighter's FighterStats.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class MyOpenIABShop : MonoBehaviour 
{
		
		/// <summary>
		/// Status and error text from the billing and purchase handlers; each event overwrites the
		/// previous message.
		/// </summary>
		public Text DebugLogText;
		
		/// <summary>
		/// Ad-free buy button, deactivated by every purchase that sets NoCommercial except the gold
		/// packs.
		/// </summary>
		public GameObject AddFreeBtnGO;
		

		
		
		/// <summary>
		/// Must carry MyBannerAds; its banner is hidden after each ad-removing pack purchase.
		/// </summary>
		public GameObject MyAdsGO;
		
		public GameObject ThankYouBorderGO;
		
	
		public bool FullVersionBool;
		
		/// <summary>
		/// Receives the new Gold total as text after a gold pack is credited.
		/// </summary>
		public Text GlobalTextGO;
		
		// Identifier tags on the buy buttons so we recognized them in purchase
		// succeeded event.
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
		/// <summary>
		/// Every SKU from here on sets NoCommercial when bought, as do SKU3 to SKU8; SKU1, SKU2 and
		/// the fighter SKUs leave ads on.
		/// </summary>
		public const string SKU15 = "addfree";
		public const string SKU16 = "bigwrestlerpack";
		public const string SKU17 = "smallwrestlerpack";
		public const string SKU18 = "starterpack";
		public const string SKU19 = "megapack";
		public const string SKU20 = "permiumpack";
		public const string SKU21 = "visualpack";
		
		
		

		
		public const string googleKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		
		private bool _isInitialized;
		
		
		
		/// <summary>
		/// Its SpecialOfferPopup gets ReShowIt after each wrestler, starter, mega, premium or
		/// visual pack purchase.
		/// </summary>
		public GameObject SpecialOfferGO;
		
		
		
		
		
		
		
		/// <summary>
		/// billingSupportedEvent marks billing ready in _isInitialized; it and
		/// billingNotSupportedEvent only log, while queryInventoryFailedEvent also copies the raw
		/// error to DebugLogText.
		/// </summary>
		private void billingSupportedEvent()
		{
				_isInitialized = true;
				Debug.Log("billingSupportedEvent");
				
		}
		
		
		
		private void billingNotSupportedEvent(string error)
		{
				Debug.Log("billingNotSupportedEvent: " + error);
				
		}
		
		
		private void queryInventoryFailedEvent(string error)
		{
				
				Debug.Log("queryInventoryFailedEvent: " + error);
				
				DebugLogText.text= error;
				
		}
		
		
		/// <summary>
		/// The On-prefixed status handlers show a prefixed message in DebugLogText instead of
		/// logging.
		/// </summary>
		private void OnBillingSupported()
		{
				
				DebugLogText.text= "Billing is supported";
		}
		
		private void OnBillingNotSupported(string error)
		{
				
				DebugLogText.text= "Billing not supported: "+error;
		}
		
		private void OnQueryInventoryFailed(string error)
		{
				
				DebugLogText.text= "Query inventory failed: "+error;
		}
		
		
		public void kaufen(string purchase)
		{

				
		}
		
		
		/// <summary>
		/// Grants the reward for a purchased SKU; strings matching no case grant nothing.
		/// </summary>
		private void OnPurchaseSucceded(string purchase)
		{
				
				
				
				
				switch (purchase)
				{
						
						case SKU1:
								// Each gold case reads Gold, adds its amount and writes it back,
								// e.g. 1200 stored plus SKU2 gives 2700, which GlobalTextGO then
								// shows.
								int GoldInt = ObscuredPrefs.GetInt("Gold");
								
								GoldInt=GoldInt+500;
								
								ObscuredPrefs.SetInt("Gold",GoldInt);
								
								GlobalTextGO.text=GoldInt.ToString();
								
								
								break;
								
						case SKU2:
								int GoldInt2 = ObscuredPrefs.GetInt("Gold");
								
								GoldInt2=GoldInt2+1500;
								
								ObscuredPrefs.SetInt("Gold",GoldInt2);
								GlobalTextGO.text=GoldInt2.ToString();
								
								break;
								
						case SKU3:
								int GoldInt3 = ObscuredPrefs.GetInt("Gold");
								
								GoldInt3=GoldInt3+5000;
								
								ObscuredPrefs.SetInt("Gold",GoldInt3);
								
								// From this pack up, gold purchases also turn ads off; MyBannerAds
								// reads the flag only in its Start, and these cases do not hide
								// the current banner.
								ObscuredPrefs.SetInt("NoCommercial",1);
								GlobalTextGO.text=GoldInt3.ToString();
								
								
								break;
								
								
						case SKU4:
								int GoldInt4 = ObscuredPrefs.GetInt("Gold");
								
								GoldInt4=GoldInt4+10000;
								
								ObscuredPrefs.SetInt("Gold",GoldInt4);
								
								ObscuredPrefs.SetInt("NoCommercial",1);
								GlobalTextGO.text=GoldInt4.ToString();
								
								
								break;
								
						case SKU5:
								int GoldInt5 = ObscuredPrefs.GetInt("Gold");
								
								GoldInt5=GoldInt5+25000;
								
								ObscuredPrefs.SetInt("Gold",GoldInt5);
								
								ObscuredPrefs.SetInt("NoCommercial",1);
								GlobalTextGO.text=GoldInt5.ToString();
								
								
								break;
								
						case SKU6:
								int GoldInt6 = ObscuredPrefs.GetInt("Gold");
								
								GoldInt6=GoldInt6+50000;
								
								ObscuredPrefs.SetInt("Gold",GoldInt6);
								
								ObscuredPrefs.SetInt("NoCommercial",1);
								GlobalTextGO.text=GoldInt6.ToString();
								
								
								break;
								
						case SKU7:
								int GoldInt7 = ObscuredPrefs.GetInt("Gold");
								
								GoldInt7=GoldInt7+100000;
								
								ObscuredPrefs.SetInt("Gold",GoldInt7);
								
								ObscuredPrefs.SetInt("NoCommercial",1);
								GlobalTextGO.text=GoldInt7.ToString();
								
								
								break;
								
						case SKU8:
								int GoldInt8 = ObscuredPrefs.GetInt("Gold");
								
								GoldInt8=GoldInt8+200000;
								
								ObscuredPrefs.SetInt("Gold",GoldInt8);
								
								ObscuredPrefs.SetInt("NoCommercial",1);
								GlobalTextGO.text=GoldInt8.ToString();
								
								
								break;		
								
						case SKU9:
								
								
								// The six fighter SKUs make the same call with no argument, so
								// nothing tells Store_Fighter which of the six was bought.
								storefighterScript.Buy_Fighter_RealMoney();
								
								break;
								
								
						case SKU10:
								
								
								
								storefighterScript.Buy_Fighter_RealMoney();
								
								
								break;
								
								
						case SKU11:
								
								
								storefighterScript.Buy_Fighter_RealMoney();
								
								
								break;
								
						case SKU12:
								
								
								DebugLogText.text= "Erfolgreich gekauft ";
								storefighterScript.Buy_Fighter_RealMoney();
								
								
								break;
								
						case SKU13:
								
								
								storefighterScript.Buy_Fighter_RealMoney();
								
								
								break;
								
						case SKU14:
								
								
								storefighterScript.Buy_Fighter_RealMoney();
								
								
								break;
								
						// Ad-free: stores the flag, hides the buy button, plays the success sound
						// from PlaySingleAudio on this object and hides the banner through
						// MyBannerAds.
						case SKU15:
								
								
								
								ObscuredPrefs.SetInt("NoCommercial",1);
								AddFreeBtnGO.SetActive(false);
								
								GetComponent<PlaySingleAudio>().SucessSound();
								
								// MyBannerAds checks its own cached flag, so this hide still goes
								// through in the scene where the flag was just set.
								MyAdsGO.GetComponent<MyBannerAds>().HideBanner();

								
								break;
								
								
						case SKU16:
								
								
								
								ObscuredPrefs.SetInt("NoCommercial",1);
								AddFreeBtnGO.SetActive(false);
								
								GetComponent<PlaySingleAudio>().SucessSound();
								
								MyAdsGO.GetComponent<MyBannerAds>().HideBanner();

								
								// Both wrestler-pack flags are set here, and the small pack sets
								// both as well, so either purchase marks both owned.
								PlayerPrefs.SetInt(SKU16,1);   //Bigwrestler
								PlayerPrefs.SetInt(SKU17,1);
								
								
								
								
								
								
								// Each of the four fighters is saved with FinalValues true,
								// keeping its stats as they are; its FighterStats.Name serves as
								// the file name.
								Save_Custom_SaveFile(Halk,Halk.GetComponent<FighterStats>().Name,true);
								
								
								Save_Custom_SaveFile(Johnny,Johnny.GetComponent<FighterStats>().Name,true);
								
								
								Save_Custom_SaveFile(Reck,Reck.GetComponent<FighterStats>().Name,true);
								
								
								Save_Custom_SaveFile(Cold,Cold.GetComponent<FighterStats>().Name,true);

								
								
								// ReShowIt on the special offer popup comes last, after all
								// fighters are saved.
								SpecialOfferGO.GetComponent<SpecialOfferPopup>().ReShowIt();
								
								
								
								
								
								
								
								break;
								
						case SKU17:

								
								
								ObscuredPrefs.SetInt("NoCommercial",1);
								AddFreeBtnGO.SetActive(false);
								
								GetComponent<PlaySingleAudio>().SucessSound();
								
								MyAdsGO.GetComponent<MyBannerAds>().HideBanner();
								
								PlayerPrefs.SetInt(SKU16,1);
								PlayerPrefs.SetInt(SKU17,1);
								
								
								
								// The small pack saves the same fighters with FinalValues false,
								// so each combat stat is stored at a tenth of its value.
								Save_Custom_SaveFile(Halk,Halk.GetComponent<FighterStats>().Name,false);
								
								
								Save_Custom_SaveFile(Johnny,Johnny.GetComponent<FighterStats>().Name,false);
								
								
								Save_Custom_SaveFile(Reck,Reck.GetComponent<FighterStats>().Name,false);
								
								
								Save_Custom_SaveFile(Cold,Cold.GetComponent<FighterStats>().Name,false);

								SpecialOfferGO.GetComponent<SpecialOfferPopup>().ReShowIt();
								
								
								
								break;

								
						case SKU18:
								ObscuredPrefs.SetInt("NoCommercial",1);
								AddFreeBtnGO.SetActive(false);
								
								GetComponent<PlaySingleAudio>().SucessSound();
								
								MyAdsGO.GetComponent<MyBannerAds>().HideBanner();
								
								// Starter pack: adds 200 each to Gold, Boosts and AbillityPoints,
								// read and written back like the gold cases.
								PlayerPrefs.SetInt(SKU18,1);
								
								
								
								int GoldInt9 = ObscuredPrefs.GetInt("Gold");
								
								GoldInt9=GoldInt9+200;
								
								ObscuredPrefs.SetInt("Gold",GoldInt9);
								
								
								
								int BoostsInt = ObscuredPrefs.GetInt("Boosts");
								
								BoostsInt=BoostsInt+200;
								
								ObscuredPrefs.SetInt("Boosts",BoostsInt);
								
								
								
								int AbillityPointsInt = ObscuredPrefs.GetInt("AbillityPoints");
								
								AbillityPointsInt=AbillityPointsInt+200;
								
								ObscuredPrefs.SetInt("AbillityPoints",AbillityPointsInt);
								
								
								
								// The Calc calls come after all three stored totals are written,
								// each passed 0.
								GoldGO.GetComponent<GlobalGoldScript>().CalcGold(0);
								AbillityPointsGO.GetComponent<GlobalAbillityPoints>().CalcAbillityPoints(0);
								BoostGO.GetComponent<Boosts>().CalcBoost(0);
								
								
								SpecialOfferGO.GetComponent<SpecialOfferPopup>().ReShowIt();
								
								
								break;
								

								
						// Mega pack: same steps as the starter pack with 1000 of each.
						case SKU19:
								
								ObscuredPrefs.SetInt("NoCommercial",1);
								AddFreeBtnGO.SetActive(false);
								
								GetComponent<PlaySingleAudio>().SucessSound();
								
								MyAdsGO.GetComponent<MyBannerAds>().HideBanner();
								
								PlayerPrefs.SetInt(SKU19,1);
								
								
								
								
								int GoldInt10 = ObscuredPrefs.GetInt("Gold");
								
								GoldInt10=GoldInt10+1000;
								
								ObscuredPrefs.SetInt("Gold",GoldInt10);
								
								
								
								int BoostsInt2 = ObscuredPrefs.GetInt("Boosts");
								
								BoostsInt2=BoostsInt2+1000;
								
								ObscuredPrefs.SetInt("Boosts",BoostsInt2);
								
								
								
								int AbillityPointsInt2 = ObscuredPrefs.GetInt("AbillityPoints");
								
								AbillityPointsInt2=AbillityPointsInt2+1000;
								
								ObscuredPrefs.SetInt("AbillityPoints",AbillityPointsInt2);
								
								
								
								GoldGO.GetComponent<GlobalGoldScript>().CalcGold(0);
								AbillityPointsGO.GetComponent<GlobalAbillityPoints>().CalcAbillityPoints(0);
								BoostGO.GetComponent<Boosts>().CalcBoost(0);
								
								SpecialOfferGO.GetComponent<SpecialOfferPopup>().ReShowIt();
								
								
								break;
								
						// Premium pack: 500 of each; its flag key is spelled premiumpack, unlike
						// the SKU20 string, so reads of this flag must use that key.
						case SKU20:
								
								ObscuredPrefs.SetInt("NoCommercial",1);
								AddFreeBtnGO.SetActive(false);
								
								GetComponent<PlaySingleAudio>().SucessSound();
								
								MyAdsGO.GetComponent<MyBannerAds>().HideBanner();
								
								PlayerPrefs.SetInt("premiumpack",1);
								
								
								
								
								int GoldInt11 = ObscuredPrefs.GetInt("Gold");
								
								GoldInt11=GoldInt11+500;
								
								ObscuredPrefs.SetInt("Gold",GoldInt11);
								
								
								
								int BoostsInt3 = ObscuredPrefs.GetInt("Boosts");
								
								BoostsInt3=BoostsInt3+500;
								
								ObscuredPrefs.SetInt("Boosts",BoostsInt3);
								
								
								
								int AbillityPointsInt3 = ObscuredPrefs.GetInt("AbillityPoints");
								
								AbillityPointsInt3=AbillityPointsInt3+500;
								
								ObscuredPrefs.SetInt("AbillityPoints",AbillityPointsInt3);
								
								
								
								GoldGO.GetComponent<GlobalGoldScript>().CalcGold(0);
								AbillityPointsGO.GetComponent<GlobalAbillityPoints>().CalcAbillityPoints(0);
								BoostGO.GetComponent<Boosts>().CalcBoost(0);
								
								SpecialOfferGO.GetComponent<SpecialOfferPopup>().ReShowIt();
								
								
								break;
								
								
						case SKU21:
								
								
								ObscuredPrefs.SetInt("NoCommercial",1);
								AddFreeBtnGO.SetActive(false);
								
								GetComponent<PlaySingleAudio>().SucessSound();
								
								MyAdsGO.GetComponent<MyBannerAds>().HideBanner();
								
								PlayerPrefs.SetInt(SKU21,1);
								
								
								
								// Visual pack: unlocks cosmetics by saving each item name under a
								// tag of the same name in the gloves, shorts and tattoo files; no
								// currency is added.
								ES2.Save("Gloves 17","ALL_MY_GLOVES.txt?tag=Gloves 17");
								ES2.Save("Shorts 29","ALL_MY_SHORTS.txt?tag=Shorts 29");
								
								ES2.Save("Gloves 28","ALL_MY_GLOVES.txt?tag=Gloves 28");
								ES2.Save("Shorts 34","ALL_MY_SHORTS.txt?tag=Shorts 34");
								
								ES2.Save("Gloves 26","ALL_MY_GLOVES.txt?tag=Gloves 26");
								ES2.Save("Shorts 33","ALL_MY_SHORTS.txt?tag=Shorts 33");

								ES2.Save("Tattoo S 1","ALL_MY_TATTOO.txt?tag=Tattoo S 1");
								
								
								
								SpecialOfferGO.GetComponent<SpecialOfferPopup>().ReShowIt();
								
								break;
								
								
				}
				
				
		}
		
		
		
		/// <summary>
		/// Shows only the message; errorCode is not displayed.
		/// </summary>
		private void OnPurchaseFailed(int errorCode, string error)
		{
				
				DebugLogText.text= "Purchase failed: "+error;
				
				
		}
		
		private void OnConsumePurchaseFailed(string error)
		{
				
				DebugLogText.text= "Consume purchase failed: "+error;
				
		}
		
		
		
		
		/// <summary>
		/// Only reports the restored SKU; none of the rewards in OnPurchaseSucceded are applied
		/// here.
		/// </summary>
		private void OnTransactionRestored(string sku)
		{
				
				DebugLogText.text= "Transaction restored: "+sku;
		}
		
		
		
		
		
		
		private void OnRestoreSucceeded()
		{
				
				DebugLogText.text= "Transactions restored successfully";
		}
		
		
		
		
		private void OnRestoreFailed(string error)
		{
				
				DebugLogText.text= "Transaction restore failed: "+error;
				
		}
		
		
		/// <summary>
		/// Target of all six fighter SKUs.
		/// </summary>
		public Store_Fighter storefighterScript;
		
		
		
		/// <summary>
		/// Fighters saved by both wrestler packs; each must have a FighterStats component.
		/// </summary>
		public GameObject Halk;
		
		public GameObject Johnny;
		
		public GameObject Reck;
		
		public GameObject Cold;
		
		
		/// <summary>
		/// Display objects refreshed after the starter, mega and premium packs; they must carry
		/// GlobalGoldScript, Boosts and GlobalAbillityPoints respectively.
		/// </summary>
		public GameObject GoldGO;
		
		public GameObject BoostGO;
		
		public GameObject AbillityPointsGO;
		
		
		
		
		
		/// <summary>
		/// Writes one fighter to ES2 files: its name becomes a tag in ALL_MY_FIGHTERS.txt, then
		/// each FighterStats field goes under its own tag in a file named Fighter_File_Name.txt.
		/// FinalValues chooses whether the five combat stats are stored as they are or divided by
		/// 10.
		/// </summary>
		private void Save_Custom_SaveFile(GameObject Fighter,string Fighter_File_Name,bool FinalValues)
		{
				
				
				
				
				// The fighter list stores the name as both value and tag, so saving the same
				// fighter again writes the same tag.
				ES2.Save(Fighter_File_Name,"ALL_MY_FIGHTERS.txt?tag="+Fighter_File_Name);
				
				
				
				
				FighterStats FighterStats_class = Fighter.GetComponent<FighterStats>();

				
				
				
				// Name is saved again under its own tag, duplicating the value used as the file
				// name.
				ES2.Save(FighterStats_class.Name,Fighter_File_Name+".txt?tag=Name");
				
				
				
				ES2.Save(FighterStats_class.ShownName,Fighter_File_Name+".txt?tag=ShownName");
				
				
				
				ES2.Save(FighterStats_class.Skin_Name,Fighter_File_Name+".txt?tag=Skin_Name");
				
				ES2.Save(FighterStats_class.Surname,Fighter_File_Name+".txt?tag=Surname");
				
				
				
				ES2.Save(FighterStats_class.CountryName,Fighter_File_Name+".txt?tag=CountryName");
				
				
				ES2.Save(FighterStats_class.Prefab_MeshName,Fighter_File_Name+".txt?tag=Prefab_MeshName");
				
				
				
				
				ES2.Save(FighterStats_class.PantsBool,Fighter_File_Name+".txt?tag=PantsBool");
				
				
				
				
				ES2.Save(FighterStats_class.Shorts_Name,Fighter_File_Name+".txt?tag=Shorts_Name");
				ES2.Save(FighterStats_class.Gloves_Name,Fighter_File_Name+".txt?tag=Gloves_Name");
				
				
				
				
				// HairColorSwitch runs before ColorSwitchInt is read; nothing changes it between
				// the two reads, so ColorEnum and ColorEnum_Beard get the same value.
				FighterStats_class.HairColorSwitch();
				int Help1 =FighterStats_class.ColorSwitchInt;
				
				ES2.Save(Help1,Fighter_File_Name+".txt?tag=ColorEnum");

				
				
				int Help2 =FighterStats_class.ColorSwitchInt;
				
				ES2.Save(Help2,Fighter_File_Name+".txt?tag=ColorEnum_Beard");
				
				
				
				
				ES2.Save(FighterStats_class.NormalMap_Name,Fighter_File_Name+".txt?tag=NormalMap_Name");
				
				
				
				ES2.Save(FighterStats_class.SpecularMap_Name,Fighter_File_Name+".txt?tag=SpecularMap_Name");
				
				
				ES2.Save(FighterStats_class.Tattoo_Name,Fighter_File_Name+".txt?tag=Tattoo_Name");
				ES2.Save(FighterStats_class.Hair_Name,Fighter_File_Name+".txt?tag=Hair_Name");
				ES2.Save(FighterStats_class.Beard_Name,Fighter_File_Name+".txt?tag=Beard_Name");
				
				
				
				
				
				
				ES2.Save(FighterStats_class.Height,Fighter_File_Name+".txt?tag=Height");
				ES2.Save(FighterStats_class.Fat,Fighter_File_Name+".txt?tag=Fat");
				ES2.Save(FighterStats_class.Muscle,Fighter_File_Name+".txt?tag=Muscle");
				// Afrof and Chinesef go under the shorter tags Afro and Chinese.
				ES2.Save(FighterStats_class.Afrof,Fighter_File_Name+".txt?tag=Afro");
				ES2.Save(FighterStats_class.Chinesef,Fighter_File_Name+".txt?tag=Chinese");
				
				
				
				if(FinalValues==true)
				{
						
						
						
						ES2.Save(FighterStats_class.Health,Fighter_File_Name+".txt?tag=Health");
						
						ES2.Save(FighterStats_class.Power,Fighter_File_Name+".txt?tag=Power");
						
						
						
						ES2.Save(FighterStats_class.Speed,Fighter_File_Name+".txt?tag=Speed");
						
						ES2.Save(FighterStats_class.Stamina,Fighter_File_Name+".txt?tag=Stamina");
						ES2.Save(FighterStats_class.Defense,Fighter_File_Name+".txt?tag=Defense");
						
						
						
						
				}
				
				else
				{
						
						
						
						// Float division, e.g. a Power of 80 is saved as 8.
						ES2.Save(FighterStats_class.Health/10f,Fighter_File_Name+".txt?tag=Health");
						
						ES2.Save(FighterStats_class.Power/10f,Fighter_File_Name+".txt?tag=Power");
						
						
						
						ES2.Save(FighterStats_class.Speed/10f,Fighter_File_Name+".txt?tag=Speed");
						
						ES2.Save(FighterStats_class.Stamina/10f,Fighter_File_Name+".txt?tag=Stamina");
						ES2.Save(FighterStats_class.Defense/10f,Fighter_File_Name+".txt?tag=Defense");
						
						
				}
				
				
				
				
				
				ES2.Save(FighterStats_class.IdleFloat,Fighter_File_Name+".txt?tag=IdleFloat");
				
				
				
				// Weight_Classes and Fighting_Style are called just before their output fields are
				// saved.
				FighterStats_class.Weight_Classes();
				
				ES2.Save(FighterStats_class.WeightClassString,Fighter_File_Name+".txt?tag=weightclass");
				
				
				
				FighterStats_class.Fighting_Style();
				
				
				
				// The style is saved twice: as the enum's int value and as the string in
				// FightinStyle_String.
				ES2.Save((int)FighterStats_class.fightingStyle,Fighter_File_Name+".txt?tag=fightingStyleInt");
				
				
				ES2.Save(FighterStats_class.FightinStyle_String,Fighter_File_Name+".txt?tag=fightingStyle");
				
				ES2.Save(FighterStats_class.haircolor,Fighter_File_Name+".txt?tag=haircolor");
				
				
		}
		
}
