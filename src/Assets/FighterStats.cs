/*
 * Holds the inspector-set data for one fighter and turns a few enum choices into derived values
 * that other code reads. CalcAvaiblePunches is the main entry point. It empties SuperPunchesList
 * and SuperKicksList, lets each of the seven punch slots and seven kick slots append the numeric
 * move ID for its chosen member, then calls Fighting_Style and Weight_Classes to rebuild the combo
 * order, ground settings, damage factors and weight-class text. Hair and beard colours take a
 * separate two-step path: HairColorSwitch or BeardColorSwitch writes the shared index
 * ColorSwitchInt, and only a later ColorSwitchFunc call turns that index into HairColorSetup. The
 * remaining fields are plain serialized values that no method here touches.
 */
using System.Collections.Generic;
using UnityEngine;

//класс для уникальных героев (из видов сотрудников)
//этот класс двойной, т.е. он для быстрого боя, и для карьеры 
//в этом классе должны быть переменные, которые нужны для обоих режимов
public class FighterStats : MonoBehaviour
{
    /// <summary>
    /// No method of this class reads or writes this flag or the other booleans declared down to
    /// Rumble_Challange. They are plain serialized values kept on the component for whoever reads
    /// it.
    /// </summary>
    public bool Not_In_Career;

    public bool Female;

    public bool Avaible_Store;
    public bool YourFighter;

    /// <summary>
    /// Stored as text rather than a number, so any arithmetic or comparison on age first needs
    /// parsing.
    /// </summary>
    public string Age;

    //цена будет свойством человека
    public int Price;

    /// <summary>
    /// Kept as a float beside the integer Price. Nothing in this class computes one from the other,
    /// so each must be set on its own.
    /// </summary>
    public float FinalPrice;

    public bool ChallengeUnlock;

    public int Level;

    public bool QuickFight;

    /// <summary>
    /// Three independent booleans, one per weight class. Nothing here requires that only one is
    /// set, or ties them to the weightclass field.
    /// </summary>
    public bool Lightweight_Challange;
    public bool Middleweight_Challange;
    public bool Heavyweight_Challange;

    /// <summary>
    /// One customisation flag per weight class plus one for multiplayer. Like the challenge flags,
    /// they are independent of weightclass as far as this class is concerned.
    /// </summary>
    public bool Your_Customize_Fighter_LW;
    public bool Your_Customize_Fighter_MW;
    public bool Your_Customize_Fighter_HW;
    public bool Your_Customize_Fighter_Multiplayer;

    public bool Rumble_Challange;


    /// <summary>
    /// Free text that no method here validates or derives; Skin_Name is likewise only stored.
    /// </summary>
    public string Name;
    public string Skin_Name;

    //остальное не влияет на статистику, это исключительно для рил лайф патернов, в реальном мире и все такое
    public string ShownName;
    public string Surname;
    public string CountryName;
    public string Prefab_MeshName;
    public bool PantsBool;
    public string Shorts_Name;
    public string Gloves_Name;

    
    public string NormalMap_Name;

    public string AnimationName;

    /// <summary>
    /// Range only limits the inspector slider. Values assigned from code are not clamped, so
    /// Chinesef stays within 0–100 only if whoever writes it keeps it there.
    /// </summary>
    [Range(0, 100)]
    public float Chinesef;
    [Range(0, 100)]
    public float Afrof;
    /// <summary>
    /// Same inspector-only limit, here 0 to 1.
    /// </summary>
    [Range(0, 1)]
    public float Intensity;

    public string SpecularMap_Name;
    public string Tattoo_Name;
    public string Hair_Name;

    public string Beard_Name;

    /// <summary>
    /// Defaults to 170, the bottom of the inspector range, so a freshly added component starts at
    /// the minimum height.
    /// </summary>
    [Range(170, 195)]
    public int Height = 170;

    /// <summary>
    /// Fat and Muscle share the 0–100 inspector slider; neither is used by any method of this
    /// class.
    /// </summary>
    [Range(0, 100)]
    public float Fat;
    [Range(0, 100)]
    public float Muscle;

    /// <summary>
    /// Health, Power, Speed, Stamina and Defense all default to 100, inside an inspector range of
    /// 10–3000. None of them is read or changed by the methods here, so they reach other code
    /// exactly as set.
    /// </summary>
    [Range(10, 3000)]
    public float Health = 100;
    [Range(10, 3000)]
    public float Power = 100;
    [Range(10, 3000)]
    public float Speed = 100;
    [Range(10, 3000)]
    public float Stamina = 100;
    [Range(10, 3000)]
    public float Defense = 100;

    /// <summary>
    /// Defaults to 1, the lower edge of its 1–1.5 slider. As a float range, the slider can produce
    /// any fractional value between the two ends.
    /// </summary>
    [Range(1, 1.5f)]
    public float TrainingBoost = 1;

    public float IdleFloat;

    /// <summary>
    /// Three members with underlying values 0, 1 and 2. Weight_Classes turns the selected member
    /// into display text.
    /// </summary>
    public enum WeightClass {Lightweight, Middleweight, Heavyweight};
      /// <summary>
      /// Input to Weight_Classes. Changing it has no effect on WeightClassString or
      /// WeightClass_List until Weight_Classes or CalcAvaiblePunches runs again.
      /// </summary>
      public WeightClass weightclass;

    /// <summary>
    /// Derived by Weight_Classes and equal to the single entry it puts in WeightClass_List.
    /// </summary>
    public string WeightClassString;

    /// <summary>
    /// Rebuilt by Weight_Classes, which clears it first, so after a call it holds at most one
    /// entry. The inline initializer means a new component never starts with a null list.
    /// </summary>
    public List<string> WeightClass_List = new List<string>();

	 /// <summary>
	 /// Fourteen styles. Fighting_Style maps each one to a display name, a ground percentage, a
	 /// ground step count and a move order. Member names and the displayed text differ in places,
	 /// for example Teakwondo shows as "TAEKWONDO" and Gaidojutso as "GAIDO JUTSO".
	 /// </summary>
	 public enum FightingStyle { Wrestling, Kickboxing, Boxing, Brawling, Sambo, Gaidojutso, Muay_Thai, BJJ, Karate, Jeet_Kune_Do, Judo, Teakwondo, Wushu, Capoeira};
      /// <summary>
      /// Input to Fighting_Style. The derived style fields below keep their old values until
      /// Fighting_Style or CalcAvaiblePunches runs again.
      /// </summary>
      public FightingStyle fightingStyle;

    /// <summary>
    /// Set by ApplyStyle to 10, 20, 50 or 60. Only Sambo (50) and BJJ and Judo (60) go above 20;
    /// Karate, Jeet Kune Do, Taekwondo and Wushu get 10.
    /// </summary>
    public float GroundPercentage;

    /// <summary>
    /// Set to 3 for Sambo, BJJ and Judo and to 1 for every other style. These are the same three
    /// styles whose move order holds two G tokens instead of one.
    /// </summary>
    public int GroundStepsInt;




    /// <summary>
    /// Token sequence written by ApplyStyle. Most styles get ten tokens ending in CD or CK. Sambo,
    /// BJJ and Judo get nine tokens that end on K, with no finishing token.
    /// </summary>
    public List<string> FightingStyle_Order_List = new List<string>();

    /// <summary>
    /// Upper-case display name set by ApplyStyle; for example Muay_Thai becomes "MUAY THAI" and
    /// Jeet_Kune_Do becomes "JEET KUNE DO".
    /// </summary>
    public string FightinStyle_String;


	
	/// <summary>
	/// ApplyStyle resets all three of these to 1 for every style. Any other value set in the
	/// inspector is overwritten the next time Fighting_Style runs.
	/// </summary>
	public float PunchDmg;
	public float SpecialKickDmg;
	public float SpecialPunchDmg;
	

	
	/// <summary>
	/// Holds the same colours as HairColor but puts Nothing first, so each beard member's
	/// underlying value is one higher than its hair namesake (Brown is 4 here and 3 in HairColor).
	/// BeardColorSwitch maps by name rather than by value, so a matching colour yields the same
	/// ColorSwitchInt from either enum.
	/// </summary>
	public enum BeardColor
	{
		Nothing,
	Blond_Light,
	Medium_Blond,
	Blond_Dark,
	Brown,
	Brown_Dark,
	Brown_VeryDark, 
	Black,
	LightRed,
	Medium_Red,
	Red,
	Orange,
	Gray,
	Purple,
	Blue,
	Green
	}
	/// <summary>
	/// Fifteen members whose underlying values 0–14 equal the ColorSwitchInt that HairColorSwitch
	/// assigns; for example Black is 6 in both.
	/// </summary>
	public enum HairColor
	{
	Blond_Light,
	Medium_Blond,
	Blond_Dark,
	Brown,
	Brown_Dark,
	Brown_VeryDark, 
	Black,
	LightRed,
	Medium_Red,
	Red,
	Orange,
	Gray,
	Purple,
	Blue,
	Green
	}
    /// <summary>
    /// Input to HairColorSwitch; beardColor below is the input to BeardColorSwitch.
    /// </summary>
    public HairColor haircolor;
	public BeardColor beardColor;

	int CheckErrorInt = 0;
	
	/// <summary>
	/// Shared index from 0 to 14, written by both HairColorSwitch and BeardColorSwitch and read by
	/// ColorSwitchFunc. Whichever switch ran last decides the colour, and BeardColor.Nothing leaves
	/// the previous value in place.
	/// </summary>
	public int ColorSwitchInt;

	/// <summary>
	/// Output of ColorSwitchFunc. There is no separate beard colour field, so this also receives
	/// the beard table colour when BeardColorSwitch was the last writer of ColorSwitchInt.
	/// </summary>
	public Color HairColorSetup;

    /// <summary>
    /// Rebuilds WeightClassString and WeightClass_List from weightclass. The list is cleared first,
    /// so repeated calls never pile up entries. For a value outside the three declared members no
    /// case matches: the list stays empty and WeightClassString keeps its old text.
    /// </summary>
    public void Weight_Classes()
    {
        WeightClass_List.Clear();

        switch (weightclass)
        {
            case WeightClass.Lightweight:
                // The string field and the list entry receive the same literal in each branch, so
                // the two outputs always agree after a match.
                WeightClassString = "Lightweight";
                WeightClass_List.Add("Lightweight");
                break;
            case WeightClass.Middleweight:
                WeightClassString = "Middleweight";
                WeightClass_List.Add("Middleweight");
                break;
            case WeightClass.Heavyweight:
                WeightClassString = "Heavyweight";
                WeightClass_List.Add("Heavyweight");
                break;
        }
    }

    //P - удар рукой, K - удар ногой, G - партер, CD/CK - завершение связки
    void ApplyStyle(string styleName, float groundPercentage, int groundSteps, params string[] order)
    {
        // Appends rather than replaces, so FightingStyle_Order_List must be cleared first;
        // Fighting_Style does this before its switch. The params array is added in argument order,
        // so the first token passed becomes element 0.
        FightingStyle_Order_List.AddRange(order);
        // The name, ground percentage and step count are overwritten outright, so none of them
        // carries over from an earlier style.
        FightinStyle_String = styleName;
        GroundPercentage = groundPercentage;
        GroundStepsInt = groundSteps;
        // All three damage factors are reset to 1 here; no style passes values of its own.
        PunchDmg = 1;
        SpecialKickDmg = 1;
        SpecialPunchDmg = 1;
    }

    /// <summary>
    /// Picks the parameters for fightingStyle and hands them to ApplyStyle. Several styles pass
    /// identical arguments apart from the name: Boxing and Brawling; Kickboxing, Gaidojutso, Muay
    /// Thai and Capoeira (20, 1 step); Karate, Jeet Kune Do, Taekwondo and Wushu (10, 1 step); and
    /// BJJ and Judo (60, 3 steps).
    /// </summary>
    public void Fighting_Style()
    {
        // Must run before ApplyStyle, which only appends. Without it, each call would stack
        // another nine or ten tokens onto the previous order.
        FightingStyle_Order_List.Clear();

        switch (fightingStyle)
        {
            case FightingStyle.Wrestling:
                // Example: Wrestling yields P,P,P,P,K,P,P,K,G,CD with GroundPercentage 20 and
                // GroundStepsInt 1, so six of its ten tokens are punches.
                ApplyStyle("WRESTLING", 20, 1, "P", "P", "P", "P", "K", "P", "P", "K", "G", "CD");
                break;
            case FightingStyle.Kickboxing:
                // Kick-led order of five kicks and three punches, then G and the kick finisher CK.
                // Gaidojutso, Muay Thai and Capoeira reuse it unchanged.
                ApplyStyle("KICKBOXING", 20, 1, "K", "K", "P", "K", "K", "P", "P", "K", "G", "CK");
                break;
            case FightingStyle.Boxing:
                // G comes sixth here, earlier than in the kick-led orders, where it is ninth. The
                // list still ends on the CD finisher.
                ApplyStyle("BOXING", 20, 1, "P", "P", "P", "P", "P", "G", "P", "K", "P", "CD");
                break;
            case FightingStyle.Brawling:
                // Same arguments as Boxing; only FightinStyle_String tells the two apart
                // afterwards.
                ApplyStyle("BRAWLING", 20, 1, "P", "P", "P", "P", "P", "G", "P", "K", "P", "CD");
                break;
            case FightingStyle.Sambo:
                // Nine tokens with G in the fourth and seventh positions, ending on K rather than
                // a finishing token. GroundPercentage is 50 with 3 ground steps.
                ApplyStyle("SAMBO", 50, 3, "P", "P", "K", "G", "P", "P", "G", "P", "K");
                break;
            case FightingStyle.Gaidojutso:
                ApplyStyle("GAIDO JUTSO", 20, 1, "K", "K", "P", "K", "K", "P", "P", "K", "G", "CK");
                break;
            case FightingStyle.Muay_Thai:
                ApplyStyle("MUAY THAI", 20, 1, "K", "K", "P", "K", "K", "P", "P", "K", "G", "CK");
                break;
            case FightingStyle.BJJ:
                // Same order and step count as Sambo, with GroundPercentage raised to 60.
                ApplyStyle("BJJ", 60, 3, "P", "P", "K", "G", "P", "P", "G", "P", "K");
                break;
            case FightingStyle.Karate:
                // Uses the kick-led order shared with Kickboxing, but GroundPercentage drops to
                // 10.
                ApplyStyle("KARATE", 10, 1, "K", "K", "P", "K", "K", "P", "P", "K", "G", "CK");
                break;
            case FightingStyle.Jeet_Kune_Do:
                ApplyStyle("JEET KUNE DO", 10, 1, "K", "K", "P", "K", "K", "P", "P", "K", "G", "CK");
                break;
            case FightingStyle.Judo:
                // Identical to BJJ in every argument except the display name.
                ApplyStyle("JUDO", 60, 3, "P", "P", "K", "G", "P", "P", "G", "P", "K");
                break;
            case FightingStyle.Teakwondo:
                // The enum member is spelled Teakwondo, but the stored display text is
                // "TAEKWONDO".
                ApplyStyle("TAEKWONDO", 10, 1, "K", "K", "P", "K", "K", "P", "P", "K", "G", "CK");
                break;
            case FightingStyle.Wushu:
                ApplyStyle("WUSHU", 10, 1, "K", "K", "P", "K", "K", "P", "P", "K", "G", "CK");
                break;
            case FightingStyle.Capoeira:
                ApplyStyle("CAPOEIRA", 20, 1, "K", "K", "P", "K", "K", "P", "P", "K", "G", "CK");
                break;
            // Only reached if fightingStyle holds an integer outside the fourteen members, for
            // example after a cast. The order list then stays empty after the Clear, and every
            // other derived style field keeps its previous value.
            default:
                Debug.Log("NOTHING");
                break;
        }
    }

    /// <summary>
    /// Appends the move ID for the first punch slot without clearing anything; CalcAvaiblePunches
    /// clears SuperPunchesList before calling all seven slot methods. IDs are not unique across
    /// slots, so choosing BackFist_L in two slots adds 100 twice.
    /// </summary>
    void Super_Punches1()
    {
        switch (superpunches1)
        {
            // None matches here and adds nothing, which is how an empty slot is expressed. After
            // all seven slots run, the list can hold anywhere from zero to seven IDs.
            case SuperPunches1.None:
          
                break;
            case SuperPunches1.BackFist_L:
            
                // The IDs for BackFist_L through OverheadJumpPunch follow declaration order as
                // member index plus 99: index 1 gives 100 and index 9 gives 108.
                SuperPunchesList.Add(100);
                break;
            case SuperPunches1.BackFist_R:
             
                SuperPunchesList.Add(101);
                break;
            case SuperPunches1.Elbow_L:
             
                SuperPunchesList.Add(102);
                break;
            case SuperPunches1.OverHeadPunch_R:
              
                SuperPunchesList.Add(103);
                break;
            case SuperPunches1.ElbowR:
              
                SuperPunchesList.Add(104);
                break;
            case SuperPunches1.OverHeadPunch_L:
             
                SuperPunchesList.Add(105);
                break;
            case SuperPunches1.LeftUpperCut:
    
                SuperPunchesList.Add(106);
                break;
            case SuperPunches1.RightUppercut:
     
                SuperPunchesList.Add(107);
                break;
            case SuperPunches1.OverheadJumpPunch:
              
                SuperPunchesList.Add(108);
                break;
            case SuperPunches1.SupermanPunch:
             
                // Breaks the index-plus-99 pattern: SupermanPunch is index 10 but adds 113, not
                // 109. The IDs therefore cannot be computed from the enum, and any new member
                // needs its own case.
                SuperPunchesList.Add(113);
                break;
            case SuperPunches1.BlitzElbow:
            
                SuperPunchesList.Add(114);
                break;
            case SuperPunches1.SuperJab:
             
                SuperPunchesList.Add(115);
                break;
            default:
                // Every declared member has a case, so only an out-of-range value gets here; it
                // logs and adds nothing.
                Debug.Log("NOTHING");
                break;
        }
    }

    /// <summary>
    /// Second punch slot, using the same member set and ID table as Super_Punches1. Its ID goes
    /// into the same list after the first slot's.
    /// </summary>
    void Super_Punches2()
    {
        switch (superpunches2)
        {
            case SuperPunches2.None:
              
                break;
            case SuperPunches2.BackFist_L:
               
                SuperPunchesList.Add(100);
                break;
            case SuperPunches2.BackFist_R:
               
                SuperPunchesList.Add(101);
                break;
            case SuperPunches2.Elbow_L:
               
                SuperPunchesList.Add(102);
                break;
            case SuperPunches2.OverHeadPunch_R:
              
                SuperPunchesList.Add(103);
                break;
            case SuperPunches2.ElbowR:
               
                SuperPunchesList.Add(104);
                break;
            case SuperPunches2.OverHeadPunch_L:
               
                SuperPunchesList.Add(105);
                break;
            case SuperPunches2.LeftUpperCut:
              
                SuperPunchesList.Add(106);
                break;
            case SuperPunches2.RightUppercut:
               
                SuperPunchesList.Add(107);
                break;
            case SuperPunches2.OverheadJumpPunch:
               
                SuperPunchesList.Add(108);
                break;
            case SuperPunches2.SupermanPunch:
               
                SuperPunchesList.Add(113);
                break;
            case SuperPunches2.BlitzElbow:
              
                SuperPunchesList.Add(114);
                break;
            case SuperPunches2.SuperJab:
             
                SuperPunchesList.Add(115);
                break;
            default:
                Debug.Log("NOTHING");
                break;
        }
    }

    /// <summary>
    /// Third slot, same table. List position follows slot order only among slots that are not None,
    /// so an ID's index in the list need not equal its slot number.
    /// </summary>
    void Super_Punches3()
    {
        switch (superpunches3)
        {
            case SuperPunches3.None:
               
                break;
            case SuperPunches3.BackFist_L:
                
                SuperPunchesList.Add(100);
                break;
            case SuperPunches3.BackFist_R:
               
                SuperPunchesList.Add(101);
                break;
            case SuperPunches3.Elbow_L:
               
                SuperPunchesList.Add(102);
                break;
            case SuperPunches3.OverHeadPunch_R:
             
                SuperPunchesList.Add(103);
                break;
            case SuperPunches3.ElbowR:
                
                SuperPunchesList.Add(104);
                break;
            case SuperPunches3.OverHeadPunch_L:
               
                SuperPunchesList.Add(105);
                break;
            case SuperPunches3.LeftUpperCut:
                
                SuperPunchesList.Add(106);
                break;
            case SuperPunches3.RightUppercut:
                
                SuperPunchesList.Add(107);
                break;
            case SuperPunches3.OverheadJumpPunch:
               
                SuperPunchesList.Add(108);
                break;
            case SuperPunches3.SupermanPunch:
              
                SuperPunchesList.Add(113);
                break;
            case SuperPunches3.BlitzElbow:
               
                SuperPunchesList.Add(114);
                break;
            case SuperPunches3.SuperJab:
              
                SuperPunchesList.Add(115);
                break;
            default:
                Debug.Log("NOTHING");
                break;
        }
    }

    /// <summary>
    /// Fourth slot; its member set and IDs match slots 1 to 3 exactly.
    /// </summary>
    void Super_Punches4()
    {
        switch (superpunches4)
        {
            case SuperPunches4.None:
             
                break;
            case SuperPunches4.BackFist_L:
          
                SuperPunchesList.Add(100);
                break;
            case SuperPunches4.BackFist_R:
                
                SuperPunchesList.Add(101);
                break;
            case SuperPunches4.Elbow_L:
             
                SuperPunchesList.Add(102);
                break;
            case SuperPunches4.OverHeadPunch_R:
              
                SuperPunchesList.Add(103);
                break;
            case SuperPunches4.ElbowR:

                SuperPunchesList.Add(104);
                break;
            case SuperPunches4.OverHeadPunch_L:
               
                SuperPunchesList.Add(105);
                break;
            case SuperPunches4.LeftUpperCut:

                SuperPunchesList.Add(106);
                break;
            case SuperPunches4.RightUppercut:

                SuperPunchesList.Add(107);
                break;
            case SuperPunches4.OverheadJumpPunch:
     
                SuperPunchesList.Add(108);
                break;
            case SuperPunches4.SupermanPunch:
               
                SuperPunchesList.Add(113);
                break;
            case SuperPunches4.BlitzElbow:
           
                SuperPunchesList.Add(114);
                break;
            case SuperPunches4.SuperJab:
              
                SuperPunchesList.Add(115);
                break;
            default:
                Debug.Log("NOTHING");
                break;
        }
    }

    /// <summary>
    /// Fifth slot, the last one that uses the twelve-move table with BlitzElbow (114) and SuperJab
    /// (115).
    /// </summary>
    void Super_Punches5()
    {
        switch (superpunches5)
        {
            case SuperPunches5.None:
               
                break;
            case SuperPunches5.BackFist_L:
            
                SuperPunchesList.Add(100);
                break;
            case SuperPunches5.BackFist_R:
              
                SuperPunchesList.Add(101);
                break;
            case SuperPunches5.Elbow_L:
               
                SuperPunchesList.Add(102);
                break;
            case SuperPunches5.OverHeadPunch_R:
             
                SuperPunchesList.Add(103);
                break;
            case SuperPunches5.ElbowR:

                SuperPunchesList.Add(104);
                break;
            case SuperPunches5.OverHeadPunch_L:
                
                SuperPunchesList.Add(105);
                break;
            case SuperPunches5.LeftUpperCut:
           
                SuperPunchesList.Add(106);
                break;
            case SuperPunches5.RightUppercut:
             
                SuperPunchesList.Add(107);
                break;
            case SuperPunches5.OverheadJumpPunch:
                
                SuperPunchesList.Add(108);
                break;
            case SuperPunches5.SupermanPunch:
             
                SuperPunchesList.Add(113);
                break;
            case SuperPunches5.BlitzElbow:

                SuperPunchesList.Add(114);
                break;
            case SuperPunches5.SuperJab:
              
                SuperPunchesList.Add(115);
                break;
            default:
                Debug.Log("NOTHING");
                break;
        }
    }

    /// <summary>
    /// Sixth slot uses a smaller enum without OverheadJumpPunch, SupermanPunch, BlitzElbow or
    /// SuperJab. Its two members after RightUppercut map to 108 and 109.
    /// </summary>
    void Super_Punches6()
    {
        switch (superpunches6)
        {
            case SuperPunches6.None:
    
                break;
            case SuperPunches6.BackFist_L:
              
                SuperPunchesList.Add(100);
                break;
            case SuperPunches6.BackFist_R:
              
                SuperPunchesList.Add(101);
                break;
            case SuperPunches6.Elbow_L:
             
                SuperPunchesList.Add(102);
                break;
            case SuperPunches6.OverHeadPunch_R:
                
                SuperPunchesList.Add(103);
                break;
            case SuperPunches6.ElbowR:

                SuperPunchesList.Add(104);
                break;
            case SuperPunches6.OverHeadPunch_L:
            
                SuperPunchesList.Add(105);
                break;
            case SuperPunches6.LeftUpperCut:
   
                SuperPunchesList.Add(106);
                break;
            case SuperPunches6.RightUppercut:
           
                SuperPunchesList.Add(107);
                break;
            case SuperPunches6.SuperManPunch:
              
                // In slots 1–5, 108 is what OverheadJumpPunch adds. The list stores only the
                // number, so a reader of SuperPunchesList cannot tell which enum member produced
                // it.
                SuperPunchesList.Add(108);
                break;
            case SuperPunches6.Spinning_SuperManPunch:
              
                // ID 109 comes only from this slot and from Super_Punches7.
                SuperPunchesList.Add(109);
                break;
            default:
                Debug.Log("NOTHING");
                break;
        }
    }

    /// <summary>
    /// Seventh slot: same table as slot 6 plus SuperHook.
    /// </summary>
    void Super_Punches7()
    {
        switch (superpunches7)
        {
            case SuperPunches7.None:
              
                break;
            case SuperPunches7.BackFist_L:
            
                SuperPunchesList.Add(100);
                break;
            case SuperPunches7.BackFist_R:
          
                SuperPunchesList.Add(101);
                break;
            case SuperPunches7.Elbow_L:
               
                SuperPunchesList.Add(102);
                break;
            case SuperPunches7.OverHeadPunch_R:
             
                SuperPunchesList.Add(103);
                break;
            case SuperPunches7.ElbowR:
               
                SuperPunchesList.Add(104);
                break;
            case SuperPunches7.OverHeadPunch_L:
             
                SuperPunchesList.Add(105);
                break;
            case SuperPunches7.LeftUpperCut:
                
                SuperPunchesList.Add(106);
                break;
            case SuperPunches7.RightUppercut:
              
                SuperPunchesList.Add(107);
                break;
            case SuperPunches7.SuperManPunch:
                
                SuperPunchesList.Add(108);
                break;
            case SuperPunches7.Spinning_SuperManPunch:
              
                SuperPunchesList.Add(109);
                break;
            case SuperPunches7.SuperHook:
             
                // ID 116 is produced by no other slot and is the highest punch ID any slot can
                // add.
                SuperPunchesList.Add(116);
                break;
            default:
                Debug.Log("NOTHING");
                break;
        }
    }

    /// <summary>
    /// First kick slot, appending to SuperKicksList. Each member carries its ID as a name suffix,
    /// and the case adds exactly that number. Member index plus 12 gives the same value, because
    /// None is index 0 and LowKick_13 is index 1.
    /// </summary>
    void Super_Kicks1()
    {
        switch (superkicks1)
        {
            case SuperKicks1.None:
             
                break;
            case SuperKicks1.LowKick_13:
         
                // Kick IDs start at 13. Slots 1, 2, 3, 5 and 6 cover 13–39, while slots 4 and 7
                // reach higher.
                SuperKicksList.Add(13);
                break;
            case SuperKicks1.MidKick_14:
             
                SuperKicksList.Add(14);
                break;
            case SuperKicks1.HighKick_15:
              
                SuperKicksList.Add(15);
                break;
            case SuperKicks1.Left_Mid_Kick_16:
              
                SuperKicksList.Add(16);
                break;
            case SuperKicks1.KneeKick_17:
             
                SuperKicksList.Add(17);
                break;
            // The numeric suffix is the only link between name and ID here: CissorKick_18 adds 18,
            // which is also index 6 plus 12.
            case SuperKicks1.CissorKick_18:

                SuperKicksList.Add(18);
                break;
            case SuperKicks1.RoundHouseKick_19:
         
                SuperKicksList.Add(19);
                break;
            case SuperKicks1.SpinKick_L_20:

                SuperKicksList.Add(20);
                break;
            case SuperKicks1.FrontKick_21:
         
                SuperKicksList.Add(21);
                break;
            case SuperKicks1.AxeKick_22:
             
                SuperKicksList.Add(22);
                break;
            case SuperKicks1.SideKick_23:
             
                SuperKicksList.Add(23);
                break;
            case SuperKicks1.HeadSideKick_24:
             
                SuperKicksList.Add(24);
                break;
            case SuperKicks1.LeftSideKick_25:
            
                SuperKicksList.Add(25);
                break;
            case SuperKicks1.CapueraFrontKick_26:
              
                SuperKicksList.Add(26);
                break;
            case SuperKicks1.CapueraSpinKick_27:

                SuperKicksList.Add(27);
                break;
            case SuperKicks1.CapueraSideKick_28:
             
                SuperKicksList.Add(28);
                break;
            case SuperKicks1.CapueraHighKick_29:
           
                SuperKicksList.Add(29);
                break;
            case SuperKicks1.Chapaeu_kick_30:
            
                SuperKicksList.Add(30);
                break;
            case SuperKicks1.JumpingKneeKick_31:
              
                SuperKicksList.Add(31);
                break;
            case SuperKicks1.JumpKick_32:
              
                SuperKicksList.Add(32);
                break;
            case SuperKicks1.SpinKick_R_33:
             
                SuperKicksList.Add(33);
                break;
            case SuperKicks1.MMA_JumpKick_R_34:
             
                SuperKicksList.Add(34);
                break;
            case SuperKicks1.SuperJumpMidKick_R_35:
             
                SuperKicksList.Add(35);
                break;
            case SuperKicks1.Inversed_LowKick_R_36:
             
                SuperKicksList.Add(36);
                break;
            case SuperKicks1.SpinningHeelKick_37:
          
                SuperKicksList.Add(37);
                break;
            case SuperKicks1.TornadoKick_38:
        
                SuperKicksList.Add(38);
                break;
            case SuperKicks1.JumpStichKick_39:
         
                SuperKicksList.Add(39);
                break;
            default:
                // Every member has a case, so this logs only for an out-of-range value and adds
                // nothing.
                Debug.Log("NOTHING");
                break;
        }
    }

    /// <summary>
    /// Second kick slot, identical table to slot 1, appending after slot 1's entry.
    /// </summary>
    void Super_Kicks2()
    {
        switch (superkicks2)
        {
            case SuperKicks2.None:
                
                break;
            case SuperKicks2.LowKick_13:
              
                SuperKicksList.Add(13);
                break;
            case SuperKicks2.MidKick_14:
               
                SuperKicksList.Add(14);
                break;
            case SuperKicks2.HighKick_15:
             
                SuperKicksList.Add(15);
                break;
            case SuperKicks2.Left_Mid_Kick_16:
            
                SuperKicksList.Add(16);
                break;
            case SuperKicks2.KneeKick_17:
              
                SuperKicksList.Add(17);
                break;
            case SuperKicks2.CissorKick_18:
              
                SuperKicksList.Add(18);
                break;
            case SuperKicks2.RoundHouseKick_19:
              
                SuperKicksList.Add(19);
                break;
            case SuperKicks2.SpinKick_L_20:
              
                SuperKicksList.Add(20);
                break;
            case SuperKicks2.FrontKick_21:
            
                SuperKicksList.Add(21);
                break;
            case SuperKicks2.AxeKick_22:
                
                SuperKicksList.Add(22);
                break;
            case SuperKicks2.SideKick_23:
              
                SuperKicksList.Add(23);
                break;
            case SuperKicks2.HeadSideKick_24:
                
                SuperKicksList.Add(24);
                break;
            case SuperKicks2.LeftSideKick_25:
              
                SuperKicksList.Add(25);
                break;
            case SuperKicks2.CapueraFrontKick_26:
               
                SuperKicksList.Add(26);
                break;
            case SuperKicks2.CapueraSpinKick_27:
               
                SuperKicksList.Add(27);
                break;
            case SuperKicks2.CapueraSideKick_28:
                
                SuperKicksList.Add(28);
                break;
            case SuperKicks2.CapueraHighKick_29:
                
                SuperKicksList.Add(29);
                break;
            case SuperKicks2.Chapaeu_kick_30:
           
                SuperKicksList.Add(30);
                break;
            case SuperKicks2.JumpingKneeKick_31:
               
                SuperKicksList.Add(31);
                break;
            case SuperKicks2.JumpKick_32:
               
                SuperKicksList.Add(32);
                break;
            case SuperKicks2.SpinKick_R_33:
              
                SuperKicksList.Add(33);
                break;
            case SuperKicks2.MMA_JumpKick_R_34:
             
                SuperKicksList.Add(34);
                break;
            case SuperKicks2.SuperJumpMidKick_R_35:
              
                SuperKicksList.Add(35);
                break;
            case SuperKicks2.Inversed_LowKick_R_36:
          
                SuperKicksList.Add(36);
                break;
            case SuperKicks2.SpinningHeelKick_37:
           
                SuperKicksList.Add(37);
                break;
            case SuperKicks2.TornadoKick_38:
             
                SuperKicksList.Add(38);
                break;
            case SuperKicks2.JumpStichKick_39:
              
                SuperKicksList.Add(39);
                break;
            default:
                Debug.Log("NOTHING");
                break;
        }
    }

    /// <summary>
    /// Third kick slot, same table. Choosing the same kick as an earlier slot adds a duplicate ID
    /// rather than being skipped.
    /// </summary>
    void Super_Kicks3()
    {
        switch (superkicks3)
        {
            case SuperKicks3.None:
               
                break;
            case SuperKicks3.LowKick_13:
              
                SuperKicksList.Add(13);
                break;
            case SuperKicks3.MidKick_14:
               
                SuperKicksList.Add(14);
                break;
            case SuperKicks3.HighKick_15:
              
                SuperKicksList.Add(15);
                break;
            case SuperKicks3.Left_Mid_Kick_16:
               
                SuperKicksList.Add(16);
                break;
            case SuperKicks3.KneeKick_17:
               
                SuperKicksList.Add(17);
                break;
            case SuperKicks3.CissorKick_18:
               
                SuperKicksList.Add(18);
                break;
            case SuperKicks3.RoundHouseKick_19:
             
                SuperKicksList.Add(19);
                break;
            case SuperKicks3.SpinKick_L_20:
               
                SuperKicksList.Add(20);
                break;
            case SuperKicks3.FrontKick_21:
              
                SuperKicksList.Add(21);
                break;
            case SuperKicks3.AxeKick_22:
               
                SuperKicksList.Add(22);
                break;
            case SuperKicks3.SideKick_23:
             
                SuperKicksList.Add(23);
                break;
            case SuperKicks3.HeadSideKick_24:
               
                SuperKicksList.Add(24);
                break;
            case SuperKicks3.LeftSideKick_25:
               
                SuperKicksList.Add(25);
                break;
            case SuperKicks3.CapueraFrontKick_26:
               
                SuperKicksList.Add(26);
                break;
            case SuperKicks3.CapueraSpinKick_27:
                
                SuperKicksList.Add(27);
                break;
            case SuperKicks3.CapueraSideKick_28:
              
                SuperKicksList.Add(28);
                break;
            case SuperKicks3.CapueraHighKick_29:
               
                SuperKicksList.Add(29);
                break;
            case SuperKicks3.Chapaeu_kick_30:
               
                SuperKicksList.Add(30);
                break;
            case SuperKicks3.JumpingKneeKick_31:
               
                SuperKicksList.Add(31);
                break;
            case SuperKicks3.JumpKick_32:
               
                SuperKicksList.Add(32);
                break;
            case SuperKicks3.SpinKick_R_33:
              
                SuperKicksList.Add(33);
                break;
            case SuperKicks3.MMA_JumpKick_R_34:
               
                SuperKicksList.Add(34);
                break;
            case SuperKicks3.SuperJumpMidKick_R_35:
               
                SuperKicksList.Add(35);
                break;
            case SuperKicks3.Inversed_LowKick_R_36:
               
                SuperKicksList.Add(36);
                break;
            case SuperKicks3.SpinningHeelKick_37:
               
                SuperKicksList.Add(37);
                break;
            case SuperKicks3.TornadoKick_38:
               
                SuperKicksList.Add(38);
                break;
            case SuperKicks3.JumpStichKick_39:
               
                SuperKicksList.Add(39);
                break;
            default:
                Debug.Log("NOTHING");
                break;
        }
    }

    /// <summary>
    /// Fourth kick slot adds one member beyond slot 1's table, KneeKick_40, which is a separate
    /// member from KneeKick_17.
    /// </summary>
    void Super_Kicks4()
    {
        switch (superkicks4)
        {
            case SuperKicks4.None:
               
                break;
            case SuperKicks4.LowKick_13:
               
                SuperKicksList.Add(13);
                break;
            case SuperKicks4.MidKick_14:
              
                SuperKicksList.Add(14);
                break;
            case SuperKicks4.HighKick_15:
            
                SuperKicksList.Add(15);
                break;
            case SuperKicks4.Left_Mid_Kick_16:
             
                SuperKicksList.Add(16);
                break;
            case SuperKicks4.KneeKick_17:
            
                SuperKicksList.Add(17);
                break;
            case SuperKicks4.CissorKick_18:
             
                SuperKicksList.Add(18);
                break;
            case SuperKicks4.RoundHouseKick_19:
              
                SuperKicksList.Add(19);
                break;
            case SuperKicks4.SpinKick_L_20:
           
                SuperKicksList.Add(20);
                break;
            case SuperKicks4.FrontKick_21:
               
                SuperKicksList.Add(21);
                break;
            case SuperKicks4.AxeKick_22:
              
                SuperKicksList.Add(22);
                break;
            case SuperKicks4.SideKick_23:
               
                SuperKicksList.Add(23);
                break;
            case SuperKicks4.HeadSideKick_24:
               
                SuperKicksList.Add(24);
                break;
            case SuperKicks4.LeftSideKick_25:
              
                SuperKicksList.Add(25);
                break;
            case SuperKicks4.CapueraFrontKick_26:
              
                SuperKicksList.Add(26);
                break;
            case SuperKicks4.CapueraSpinKick_27:
              
                SuperKicksList.Add(27);
                break;
            case SuperKicks4.CapueraSideKick_28:
               
                SuperKicksList.Add(28);
                break;
            case SuperKicks4.CapueraHighKick_29:
               
                SuperKicksList.Add(29);
                break;
            case SuperKicks4.Chapaeu_kick_30:
               
                SuperKicksList.Add(30);
                break;
            case SuperKicks4.JumpingKneeKick_31:
               
                SuperKicksList.Add(31);
                break;
            case SuperKicks4.JumpKick_32:
               
                SuperKicksList.Add(32);
                break;
            case SuperKicks4.SpinKick_R_33:
              
                SuperKicksList.Add(33);
                break;
            case SuperKicks4.MMA_JumpKick_R_34:
               
                SuperKicksList.Add(34);
                break;
            case SuperKicks4.SuperJumpMidKick_R_35:
               
                SuperKicksList.Add(35);
                break;
            case SuperKicks4.Inversed_LowKick_R_36:
               
                SuperKicksList.Add(36);
                break;
            case SuperKicks4.SpinningHeelKick_37:
                
                SuperKicksList.Add(37);
                break;
            case SuperKicks4.TornadoKick_38:
               
                SuperKicksList.Add(38);
                break;
            case SuperKicks4.JumpStichKick_39:
               
                SuperKicksList.Add(39);
                break;
            // ID 40 can come only from this slot and slot 7.
            case SuperKicks4.KneeKick_40:
              
                SuperKicksList.Add(40);
                break;
            default:
                Debug.Log("NOTHING");
                break;
        }
    }

    /// <summary>
    /// Fifth kick slot, back to the 13–39 table of slots 1 to 3.
    /// </summary>
    void Super_Kicks5()
    {
        switch (superkicks5)
        {
            case SuperKicks5.None:
               
                break;
            case SuperKicks5.LowKick_13:
               
                SuperKicksList.Add(13);
                break;
            case SuperKicks5.MidKick_14:
              
                SuperKicksList.Add(14);
                break;
            case SuperKicks5.HighKick_15:
              
                SuperKicksList.Add(15);
                break;
            case SuperKicks5.Left_Mid_Kick_16:
               
                SuperKicksList.Add(16);
                break;
            case SuperKicks5.KneeKick_17:
               
                SuperKicksList.Add(17);
                break;
            case SuperKicks5.CissorKick_18:
               
                SuperKicksList.Add(18);
                break;
            case SuperKicks5.RoundHouseKick_19:
                
                SuperKicksList.Add(19);
                break;
            case SuperKicks5.SpinKick_L_20:
                
                SuperKicksList.Add(20);
                break;
            case SuperKicks5.FrontKick_21:
               
                SuperKicksList.Add(21);
                break;
            case SuperKicks5.AxeKick_22:
              
                SuperKicksList.Add(22);
                break;
            case SuperKicks5.SideKick_23:
             
                SuperKicksList.Add(23);
                break;
            case SuperKicks5.HeadSideKick_24:
             
                SuperKicksList.Add(24);
                break;
            case SuperKicks5.LeftSideKick_25:
              
                SuperKicksList.Add(25);
                break;
            case SuperKicks5.CapueraFrontKick_26:
              
                SuperKicksList.Add(26);
                break;
            case SuperKicks5.CapueraSpinKick_27:
              
                SuperKicksList.Add(27);
                break;
            case SuperKicks5.CapueraSideKick_28:
              
                SuperKicksList.Add(28);
                break;
            case SuperKicks5.CapueraHighKick_29:
              
                SuperKicksList.Add(29);
                break;
            case SuperKicks5.Chapaeu_kick_30:
              
                SuperKicksList.Add(30);
                break;
            case SuperKicks5.JumpingKneeKick_31:
              
                SuperKicksList.Add(31);
                break;
            case SuperKicks5.JumpKick_32:
              
                SuperKicksList.Add(32);
                break;
            case SuperKicks5.SpinKick_R_33:
              
                SuperKicksList.Add(33);
                break;
            case SuperKicks5.MMA_JumpKick_R_34:
               
                SuperKicksList.Add(34);
                break;
            case SuperKicks5.SuperJumpMidKick_R_35:
              
                SuperKicksList.Add(35);
                break;
            case SuperKicks5.Inversed_LowKick_R_36:
               
                SuperKicksList.Add(36);
                break;
            case SuperKicks5.SpinningHeelKick_37:
               
                SuperKicksList.Add(37);
                break;
            case SuperKicks5.TornadoKick_38:
              
                SuperKicksList.Add(38);
                break;
            case SuperKicks5.JumpStichKick_39:
              
                SuperKicksList.Add(39);
                break;
            default:
                Debug.Log("NOTHING");
                break;
        }
    }

    /// <summary>
    /// Sixth kick slot, again the 13–39 table.
    /// </summary>
    void Super_Kicks6()
    {
        switch (superkicks6)
        {
            case SuperKicks6.None:
               
                break;
            case SuperKicks6.LowKick_13:
          
                SuperKicksList.Add(13);
                break;
            case SuperKicks6.MidKick_14:
             
                SuperKicksList.Add(14);
                break;
            case SuperKicks6.HighKick_15:
              
                SuperKicksList.Add(15);
                break;
            case SuperKicks6.Left_Mid_Kick_16:
            
                SuperKicksList.Add(16);
                break;
            case SuperKicks6.KneeKick_17:
            
                SuperKicksList.Add(17);
                break;
            case SuperKicks6.CissorKick_18:
             
                SuperKicksList.Add(18);
                break;
            case SuperKicks6.RoundHouseKick_19:
             
                SuperKicksList.Add(19);
                break;
            case SuperKicks6.SpinKick_L_20:
             
                SuperKicksList.Add(20);
                break;
            case SuperKicks6.FrontKick_21:
           
                SuperKicksList.Add(21);
                break;
            case SuperKicks6.AxeKick_22:
              
                SuperKicksList.Add(22);
                break;
            case SuperKicks6.SideKick_23:
         
                SuperKicksList.Add(23);
                break;
            case SuperKicks6.HeadSideKick_24:
              
                SuperKicksList.Add(24);
                break;
            case SuperKicks6.LeftSideKick_25:
              
                SuperKicksList.Add(25);
                break;
            case SuperKicks6.CapueraFrontKick_26:
            
                SuperKicksList.Add(26);
                break;
            case SuperKicks6.CapueraSpinKick_27:
             
                SuperKicksList.Add(27);
                break;
            case SuperKicks6.CapueraSideKick_28:
            
                SuperKicksList.Add(28);
                break;
            case SuperKicks6.CapueraHighKick_29:
             
                SuperKicksList.Add(29);
                break;
            case SuperKicks6.Chapaeu_kick_30:
            
                SuperKicksList.Add(30);
                break;
            case SuperKicks6.JumpingKneeKick_31:
            
                SuperKicksList.Add(31);
                break;
            case SuperKicks6.JumpKick_32:
              
                SuperKicksList.Add(32);
                break;
            case SuperKicks6.SpinKick_R_33:
              
                SuperKicksList.Add(33);
                break;
            case SuperKicks6.MMA_JumpKick_R_34:
              
                SuperKicksList.Add(34);
                break;
            case SuperKicks6.SuperJumpMidKick_R_35:
              
                SuperKicksList.Add(35);
                break;
            case SuperKicks6.Inversed_LowKick_R_36:
            
                SuperKicksList.Add(36);
                break;
            case SuperKicks6.SpinningHeelKick_37:
              
                SuperKicksList.Add(37);
                break;
            case SuperKicks6.TornadoKick_38:
             
                SuperKicksList.Add(38);
                break;
            case SuperKicks6.JumpStichKick_39:
              
                SuperKicksList.Add(39);
                break;
            default:
                Debug.Log("NOTHING");
                break;
        }
    }

    /// <summary>
    /// Seventh kick slot has the largest table, covering 13–41.
    /// </summary>
    void Super_Kicks7()
    {
        switch (superkicks7)
        {
            case SuperKicks7.None:
               
                break;
            case SuperKicks7.LowKick_13:
              
                SuperKicksList.Add(13);
                break;
            case SuperKicks7.MidKick_14:
              
                SuperKicksList.Add(14);
                break;
            case SuperKicks7.HighKick_15:
              
                SuperKicksList.Add(15);
                break;
            case SuperKicks7.Left_Mid_Kick_16:
             
                SuperKicksList.Add(16);
                break;
            case SuperKicks7.KneeKick_17:
             
                SuperKicksList.Add(17);
                break;
            case SuperKicks7.CissorKick_18:
              
                SuperKicksList.Add(18);
                break;
            case SuperKicks7.RoundHouseKick_19:

                SuperKicksList.Add(19);
                break;
            case SuperKicks7.SpinKick_L_20:

                SuperKicksList.Add(20);
                break;
            case SuperKicks7.FrontKick_21:
              
                SuperKicksList.Add(21);
                break;
            case SuperKicks7.AxeKick_22:
                
                SuperKicksList.Add(22);
                break;
            case SuperKicks7.SideKick_23:
              
                SuperKicksList.Add(23);
                break;
            case SuperKicks7.HeadSideKick_24:
             
                SuperKicksList.Add(24);
                break;
            case SuperKicks7.LeftSideKick_25:
              
                SuperKicksList.Add(25);
                break;
            case SuperKicks7.CapueraFrontKick_26:
                
                SuperKicksList.Add(26);
                break;
            case SuperKicks7.CapueraSpinKick_27:
              
                SuperKicksList.Add(27);
                break;
            case SuperKicks7.CapueraSideKick_28:
               
                SuperKicksList.Add(28);
                break;
            case SuperKicks7.CapueraHighKick_29:
               
                SuperKicksList.Add(29);
                break;
            case SuperKicks7.Chapaeu_kick_30:
               
                SuperKicksList.Add(30);
                break;
            case SuperKicks7.JumpingKneeKick_31:
               
                SuperKicksList.Add(31);
                break;
            case SuperKicks7.JumpKick_32:
               
                SuperKicksList.Add(32);
                break;
            case SuperKicks7.SpinKick_R_33:
               
                SuperKicksList.Add(33);
                break;
            case SuperKicks7.MMA_JumpKick_R_34:
             
                SuperKicksList.Add(34);
                break;
            case SuperKicks7.SuperJumpMidKick_R_35:
                
                SuperKicksList.Add(35);
                break;
            case SuperKicks7.Inversed_LowKick_R_36:
               
                SuperKicksList.Add(36);
                break;
            case SuperKicks7.SpinningHeelKick_37:
              
                SuperKicksList.Add(37);
                break;
            case SuperKicks7.TornadoKick_38:
               
                SuperKicksList.Add(38);
                break;
            case SuperKicks7.JumpStichKick_39:
               
                SuperKicksList.Add(39);
                break;
            case SuperKicks7.KneeKick_40:
               
                SuperKicksList.Add(40);
                break;
            case SuperKicks7.SwitchKick_41:
               
                // ID 41 can come only from this slot.
                SuperKicksList.Add(41);
                break;
            default:
                Debug.Log("NOTHING");
                break;
        }
    }

	/// <summary>
	/// Each punch slot has its own enum type. A value from one slot's enum cannot be assigned to
	/// another slot's field without a cast, even where the member lists match.
	/// </summary>
	public enum SuperPunches1 {None,BackFist_L, BackFist_R, Elbow_L, OverHeadPunch_R, ElbowR, OverHeadPunch_L, LeftUpperCut, RightUppercut, OverheadJumpPunch, SupermanPunch, BlitzElbow, SuperJab};
    public SuperPunches1 superpunches1;
	
	/// <summary>
	/// Member list identical to SuperPunches1; Super_Punches2 gives the same IDs.
	/// </summary>
	public enum SuperPunches2 {None,BackFist_L, BackFist_R, Elbow_L, OverHeadPunch_R, ElbowR, OverHeadPunch_L, LeftUpperCut, RightUppercut, OverheadJumpPunch, SupermanPunch, BlitzElbow, SuperJab};
    public SuperPunches2 superpunches2;
	
	public enum SuperPunches3 {None,BackFist_L, BackFist_R, Elbow_L, OverHeadPunch_R, ElbowR, OverHeadPunch_L, LeftUpperCut, RightUppercut, OverheadJumpPunch, SupermanPunch, BlitzElbow, SuperJab};
    public SuperPunches3 superpunches3;
	
	public enum SuperPunches4 {None,BackFist_L, BackFist_R, Elbow_L, OverHeadPunch_R, ElbowR, OverHeadPunch_L, LeftUpperCut, RightUppercut, OverheadJumpPunch, SupermanPunch, BlitzElbow, SuperJab};
    public SuperPunches4 superpunches4;
	
	public enum SuperPunches5 {None,BackFist_L, BackFist_R, Elbow_L, OverHeadPunch_R, ElbowR, OverHeadPunch_L, LeftUpperCut, RightUppercut, OverheadJumpPunch, SupermanPunch, BlitzElbow, SuperJab};
    public SuperPunches5 superpunches5;
	
	/// <summary>
	/// Ten moves after None. SuperManPunch here is a different member from SupermanPunch in slots
	/// 1–5 and maps to 108 rather than 113.
	/// </summary>
	public enum SuperPunches6 {None,BackFist_L, BackFist_R, Elbow_L, OverHeadPunch_R, ElbowR, OverHeadPunch_L, LeftUpperCut, RightUppercut, SuperManPunch, Spinning_SuperManPunch};
    public SuperPunches6 superpunches6;
	
	/// <summary>
	/// SuperPunches6 plus SuperHook as its last member.
	/// </summary>
	public enum SuperPunches7 {None,BackFist_L, BackFist_R, Elbow_L, OverHeadPunch_R, ElbowR, OverHeadPunch_L, LeftUpperCut, RightUppercut, SuperManPunch, Spinning_SuperManPunch, SuperHook};
    public SuperPunches7 superpunches7;
	
	/// <summary>
	/// Twenty-seven kicks after None, index 1 to 27. Each name's numeric suffix is the ID that
	/// Super_Kicks1 adds.
	/// </summary>
	public enum SuperKicks1 {None,LowKick_13, MidKick_14, HighKick_15, Left_Mid_Kick_16, KneeKick_17,CissorKick_18,RoundHouseKick_19,SpinKick_L_20,FrontKick_21,AxeKick_22,SideKick_23,HeadSideKick_24,LeftSideKick_25,
		CapueraFrontKick_26,CapueraSpinKick_27,CapueraSideKick_28,CapueraHighKick_29,Chapaeu_kick_30,JumpingKneeKick_31,JumpKick_32,SpinKick_R_33,
		MMA_JumpKick_R_34,SuperJumpMidKick_R_35,Inversed_LowKick_R_36,SpinningHeelKick_37,TornadoKick_38,JumpStichKick_39};
    public SuperKicks1 superkicks1;
		
		/// <summary>
		/// Same members as SuperKicks1; Super_Kicks2 applies the same 13–39 mapping.
		/// </summary>
		public enum SuperKicks2 {None,LowKick_13, MidKick_14, HighKick_15, Left_Mid_Kick_16, KneeKick_17,CissorKick_18,RoundHouseKick_19,SpinKick_L_20,FrontKick_21,AxeKick_22,SideKick_23,HeadSideKick_24,LeftSideKick_25,
		CapueraFrontKick_26,CapueraSpinKick_27,CapueraSideKick_28,CapueraHighKick_29,Chapaeu_kick_30,JumpingKneeKick_31,JumpKick_32,SpinKick_R_33,
		MMA_JumpKick_R_34,SuperJumpMidKick_R_35,Inversed_LowKick_R_36,SpinningHeelKick_37,TornadoKick_38,JumpStichKick_39};
    public SuperKicks2 superkicks2;
	
	public enum SuperKicks3 {None,LowKick_13, MidKick_14, HighKick_15, Left_Mid_Kick_16, KneeKick_17,CissorKick_18,RoundHouseKick_19,SpinKick_L_20,FrontKick_21,AxeKick_22,SideKick_23,HeadSideKick_24,LeftSideKick_25,
		CapueraFrontKick_26,CapueraSpinKick_27,CapueraSideKick_28,CapueraHighKick_29,Chapaeu_kick_30,JumpingKneeKick_31,JumpKick_32,SpinKick_R_33,
		MMA_JumpKick_R_34,SuperJumpMidKick_R_35,Inversed_LowKick_R_36,SpinningHeelKick_37,TornadoKick_38,JumpStichKick_39};
    public SuperKicks3 superkicks3;
	
	/// <summary>
	/// Adds KneeKick_40 at index 28, keeping the rule that index plus 12 equals the ID.
	/// </summary>
	public enum SuperKicks4 {None,LowKick_13, MidKick_14, HighKick_15, Left_Mid_Kick_16, KneeKick_17,CissorKick_18,RoundHouseKick_19,SpinKick_L_20,FrontKick_21,AxeKick_22,SideKick_23,HeadSideKick_24,LeftSideKick_25,
		CapueraFrontKick_26,CapueraSpinKick_27,CapueraSideKick_28,CapueraHighKick_29,Chapaeu_kick_30,JumpingKneeKick_31,JumpKick_32,SpinKick_R_33,
		MMA_JumpKick_R_34,SuperJumpMidKick_R_35,Inversed_LowKick_R_36,SpinningHeelKick_37,TornadoKick_38,JumpStichKick_39, KneeKick_40};
    public SuperKicks4 superkicks4;
	
	public enum SuperKicks5 {None,LowKick_13, MidKick_14, HighKick_15, Left_Mid_Kick_16, KneeKick_17,CissorKick_18,RoundHouseKick_19,SpinKick_L_20,FrontKick_21,AxeKick_22,SideKick_23,HeadSideKick_24,LeftSideKick_25,
		CapueraFrontKick_26,CapueraSpinKick_27,CapueraSideKick_28,CapueraHighKick_29,Chapaeu_kick_30,JumpingKneeKick_31,JumpKick_32,SpinKick_R_33,
		MMA_JumpKick_R_34,SuperJumpMidKick_R_35,Inversed_LowKick_R_36,SpinningHeelKick_37,TornadoKick_38,JumpStichKick_39};
    public SuperKicks5 superkicks5;
	
	public enum SuperKicks6 {None,LowKick_13, MidKick_14, HighKick_15, Left_Mid_Kick_16, KneeKick_17,CissorKick_18,RoundHouseKick_19,SpinKick_L_20,FrontKick_21,AxeKick_22,SideKick_23,HeadSideKick_24,LeftSideKick_25,
		CapueraFrontKick_26,CapueraSpinKick_27,CapueraSideKick_28,CapueraHighKick_29,Chapaeu_kick_30,JumpingKneeKick_31,JumpKick_32,SpinKick_R_33,
		MMA_JumpKick_R_34,SuperJumpMidKick_R_35,Inversed_LowKick_R_36,SpinningHeelKick_37,TornadoKick_38,JumpStichKick_39};
    public SuperKicks6 superkicks6;

	/// <summary>
	/// Adds KneeKick_40 and SwitchKick_41 at indices 28 and 29. The index-plus-12 rule still holds,
	/// giving IDs up to 41.
	/// </summary>
	public enum SuperKicks7 {None,LowKick_13, MidKick_14, HighKick_15, Left_Mid_Kick_16, KneeKick_17,CissorKick_18,RoundHouseKick_19,SpinKick_L_20,FrontKick_21,AxeKick_22,SideKick_23,HeadSideKick_24,LeftSideKick_25,
		CapueraFrontKick_26,CapueraSpinKick_27,CapueraSideKick_28,CapueraHighKick_29,Chapaeu_kick_30,JumpingKneeKick_31,JumpKick_32,SpinKick_R_33,
		MMA_JumpKick_R_34,SuperJumpMidKick_R_35,Inversed_LowKick_R_36,SpinningHeelKick_37,TornadoKick_38,JumpStichKick_39, KneeKick_40,SwitchKick_41};
    public SuperKicks7 superkicks7;
	
	/// <summary>
	/// Filled only by CalcAvaiblePunches through the seven slot methods, in slot order, with None
	/// slots skipped and duplicates kept. Example: slots set to BackFist_R, None, None, SuperJab,
	/// None, Spinning_SuperManPunch, None give [101, 115, 109].
	/// </summary>
	public List<int> SuperPunchesList = new List<int>();
	/// <summary>
	/// Filled the same way from the seven kick slots, with values from 13 to 41. For example,
	/// LowKick_13 in slots 1 and 2 and SwitchKick_41 in slot 7, with the rest None, give [13, 13,
	/// 41].
	/// </summary>
	public List<int> SuperKicksList = new List<int>();


    /// <summary>
    /// Writes ColorSwitchInt from haircolor. The result always equals haircolor's underlying enum
    /// value, from 0 for Blond_Light up to 14 for Green. It does not touch HairColorSetup, so
    /// ColorSwitchFunc must be called afterwards for the colour to change.
    /// </summary>
    public void HairColorSwitch()
    {
        switch (haircolor)
        {
			case HairColor.Green:
			  
				// Cases run from Green down to Blond_Light, but order does not matter in a switch;
				// each value is the member's position in HairColor.
				ColorSwitchInt = 14;
				break;
			case HairColor.Blue:
			   
				ColorSwitchInt = 13;
				break;
			case HairColor.Purple:
		     
				ColorSwitchInt = 12;
				break;
			case HairColor.Gray:
			   
				ColorSwitchInt = 11;
				break;
			case HairColor.Orange:
			     
				ColorSwitchInt = 10;
				break;
			case HairColor.Red:
			   
				ColorSwitchInt = 9;
				break;
			case HairColor.Medium_Red:
			    
				ColorSwitchInt = 8;
				break;
			case HairColor.LightRed:
			    
				ColorSwitchInt = 7;
				break;
			case HairColor.Black:
			  
				ColorSwitchInt = 6;
				break;
			case HairColor.Brown_VeryDark:
			    
				ColorSwitchInt = 5;
				break;
			case HairColor.Brown_Dark:
			     
				ColorSwitchInt = 4;
				break;
			case HairColor.Brown:
			   
				ColorSwitchInt = 3;
				break;
			case HairColor.Blond_Dark:
			    
				ColorSwitchInt = 2;
				break;
			case HairColor.Medium_Blond:
			     
				ColorSwitchInt = 1;
				break;
			case HairColor.Blond_Light:
			    
				ColorSwitchInt = 0;
				break;
			// Every HairColor member has a case, so only an out-of-range value gets here; it
			// leaves ColorSwitchInt unchanged.
			default:
				Debug.Log("NOTHING");
				break;
		}
	}
	
		/// <summary>
		/// Writes the same ColorSwitchInt as HairColorSwitch, so calling both before
		/// ColorSwitchFunc keeps only the second result. The mapping goes by name and gives
		/// beardColor's underlying value minus one. For example, BeardColor.Gray (12) sets 11, the
		/// index HairColor.Gray also gets.
		/// </summary>
		public void BeardColorSwitch()
    {
        switch (beardColor)
        {
			case BeardColor.Green:
			   
				ColorSwitchInt = 14;
				break;
			case BeardColor.Blue:
			    
				ColorSwitchInt = 13;
				break;
			case BeardColor.Purple:
			    
				ColorSwitchInt = 12;
				break;
			case BeardColor.Gray:
			    
				ColorSwitchInt = 11;
				break;
			case BeardColor.Orange:
			    
				ColorSwitchInt = 10;
				break;
			case BeardColor.Red:
			    
				ColorSwitchInt = 9;
				break;
			case BeardColor.Medium_Red:
			    
				ColorSwitchInt = 8;
				break;
			case BeardColor.LightRed:
			    
				ColorSwitchInt = 7;
				break;
			case BeardColor.Black:
			    
				ColorSwitchInt = 6;
				break;
			case BeardColor.Brown_VeryDark:
			    
				ColorSwitchInt = 5;
				break;
			case BeardColor.Brown_Dark:
			    
				ColorSwitchInt = 4;
				break;
			case BeardColor.Brown:
			    
				ColorSwitchInt = 3;
				break;
			case BeardColor.Blond_Dark:
			     
				ColorSwitchInt = 2;
				break;
			case BeardColor.Medium_Blond:
			    
				ColorSwitchInt = 1;
				break;
			case BeardColor.Blond_Light:
			     
				ColorSwitchInt = 0;
				break;
			// Logs and leaves ColorSwitchInt untouched. A following ColorSwitchFunc therefore
			// reuses whatever index was last written, possibly by HairColorSwitch.
			case BeardColor.Nothing:
			     
				Debug.Log("NOTHING");
				break;
			default:
				Debug.Log("NOTHING");
				break;
		}
	}

	/// <summary>
	/// Single rebuild point for all derived move data. Each list is cleared just before its own
	/// slot methods run, because those methods only append; the punch and kick lists stay separate.
	/// Fighting_Style and Weight_Classes run last and clear their own lists. Colour fields are not
	/// touched here and need the separate switch-then-ColorSwitchFunc sequence.
	/// </summary>
	public void CalcAvaiblePunches()
    {

       
        // Without this Clear, a second call would add every chosen punch ID a second time.
        SuperPunchesList.Clear();
   
		Super_Punches1();
        Super_Punches2();
        Super_Punches3();
        Super_Punches4();
        Super_Punches5();
        Super_Punches6();
        Super_Punches7();

        // Cleared only after all punch slots have run. The kick methods write to this list alone,
        // so the ordering between the two blocks does not affect either result.
        SuperKicksList.Clear();
      
		Super_Kicks1();
		  Super_Kicks2();
		  Super_Kicks3();
		  Super_Kicks4();
		  Super_Kicks5();
		  Super_Kicks6();
		  Super_Kicks7();
		  // As a side effect this also resets PunchDmg, SpecialKickDmg and SpecialPunchDmg to 1,
		  // overwriting any values set before the call.
		  Fighting_Style();
		  // Runs last, but it depends only on weightclass, so its position relative to the other
		  // calls does not change its output.
		  Weight_Classes();
     
	}
	
	/// <summary>
	/// Turns ColorSwitchInt into HairColorSetup through a fixed table. Indices 0–14 follow the
	/// HairColor order: after HairColorSwitch with HairColor.Red, ColorSwitchInt is 9 and the case
	/// 9 colour is chosen. Values outside 0–14 reach the empty default and leave HairColorSetup as
	/// it was.
	/// </summary>
	public void ColorSwitchFunc()
	{
		switch (ColorSwitchInt)
        {
			case 14:
			    // Cases 14 to 7 pass alpha 1 explicitly. Each channel is a float in Unity's 0–1
			    // range rather than a 0–255 byte.
			    HairColorSetup = new Color(0.270588235f, 0.690196078f, 0.270588235f, 1f);
				break;
			case 13:
			    HairColorSetup = new Color(0.137254902f, 0.137254902f, 0.772549020f, 1f);
				break;
			case 12:
			    HairColorSetup = new Color(0.631372549f, 0.149019608f, 0.698039216f, 1f);
				break;
			case 11:
			    HairColorSetup = new Color(0.717647059f, 0.650980392f, 0.619607843f, 1f);
				break;
			case 10:
			    HairColorSetup = new Color(0.647058824f, 0.419607843f, 0.274509804f, 1f);
				break;
			case 9:
			    HairColorSetup = new Color(0.588235294f, 0.098039216f, 0.098039216f, 1f);
				break;
			case 8:
			    HairColorSetup = new Color(0.552941176f, 0.290196078f, 0.262745098f, 1f);
				break;
			case 7:
			    HairColorSetup = new Color(0.709803922f, 0.321568627f, 0.223529412f, 1f);
				break;
			case 6:
			    // From index 6 down, the three-argument Color constructor is used. Unity sets
			    // alpha to 1 there, so every case in the table yields an opaque colour.
			    HairColorSetup = new Color(0.050980392f, 0.050980392f, 0.050980392f);
				break;
			case 5:
				HairColorSetup = new Color(0.160784314f, 0.109803922f, 0.070588235f);
				break;
			case 4:
			    HairColorSetup = new Color(0.505882353f, 0.396078431f, 0.30980392f);
				break;
			case 3:
			    HairColorSetup = new Color(0.654901961f, 0.521568627f, 0.41568627f);
				break;
			case 2:
			    HairColorSetup = new Color(0.603921569f, 0.505882353f, 0.34509804f);
				break;
			case 1:
			    HairColorSetup = new Color(1, 0.913725490f, 0.662745098f);
				break;
			case 0:
			    HairColorSetup = new Color(1, 0.913725490f, 0.662745098f);
				break;
			// An index outside 0–14 does nothing here: HairColorSetup is not reset, so an earlier
			// colour stays in effect.
			default:
				break;
		}
	}
	
	
		 /// <summary>
		 /// This flag and the two unlock fields below are plain serialized data that no method here
		 /// reads.
		 /// </summary>
		 public bool Unlock_In_Career;

    public int Stage_OF_Unlocking;

    /// <summary>
    /// Stored as text rather than as a WeightClass value, so this class does not keep it in step
    /// with weightclass or WeightClassString.
    /// </summary>
    public string WeightClass_To_Unlock;


}
