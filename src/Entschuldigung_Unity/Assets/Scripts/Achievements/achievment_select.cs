/*
 * Fills one achievement row's widgets from values the system passes when it creates the row. These
 * are the icon and its tint, the name, description and count text, and the three reward strings.
 * The lock overlay is shown only when unlock is false.
 */
using UnityEngine;
using UnityEngine.UI;

public class achievment_select : MonoBehaviour {
    public Image ui_archievment_icon;
    public Text ui_archievment_name;
    public Text ui_archievment_desc;
    public Text ui_archievment_counts;
    public GameObject ui_archievment_unlock;
    public GameObject calcthis;
    public Text GoldText;
    public Text AbilityText;

    public Text BoostText;
    public void set_select(Sprite icon, string name, string desc, string count, bool unlock,int ColorID,string Gold,string Boost,string AbilityPoints)
    {
        ui_archievment_icon.sprite = icon;
        // ColorID 1 to 5 each pick a fixed RGB tint, with components written as 0–255 values
        // divided by 255; any other ID leaves the image's current color.
        if(ColorID == 1)
        {
            ui_archievment_icon.color = new Color(1.0f, 1.0f,1.0f);

        }
        if(ColorID == 2)
        {
            ui_archievment_icon.color = new Color(1.0f,243.0f/255.0f,83.0f/255.0f);
        }
        if (ColorID == 3)
        {
            ui_archievment_icon.color = new Color(83.0f / 255.0f, 205.0f/ 255.0f, 1.0f);
        }
        if (ColorID == 4)
        {
            ui_archievment_icon.color = new Color(186.0f / 255.0f, 110.0f / 255.0f, 234.0f / 255.0f);
        }
        if (ColorID == 5)
        {
            ui_archievment_icon.color = new Color(234.0f / 255.0f, 195.0f / 255.0f, 110.0f / 255.0f);
        }




        ui_archievment_name.text = name;
        ui_archievment_desc.text = desc;
        // The entry's unlockthis later rewrites this with the same counts/max text.
        ui_archievment_counts.text = count;
   
        GoldText.text = Gold;
        BoostText.text = Boost;
        AbilityText.text = AbilityPoints;
      
        ui_archievment_unlock.SetActive(!unlock);
    }

   

}
