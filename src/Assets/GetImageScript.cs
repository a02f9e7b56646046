/*
 * Downloads an image from a URL and shows it on the Image on this object. GetImage checks the URL
 * and the component, then starts a coroutine that waits for the download and swaps the sprite.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GetImageScript: MonoBehaviour
{

    Texture2D MyAvatar;
    Image ThisImage;
    bool once;

    public void GetImage(string AvatarUrl)
    {
        if (AvatarUrl != string.Empty)
        {
            ThisImage = GetComponent<Image>();
            if (ThisImage.GetComponent<Image>() == true)
            {
                Image Image_SecondHelper = ThisImage.GetComponent<Image>();
                StartCoroutine(Get_Other_Player_Image(AvatarUrl));
            }
        }
    }

    IEnumerator Get_Other_Player_Image(string Avatar_URL)
    {
        if (Avatar_URL != string.Empty)
        {
            WWW www = new WWW(Avatar_URL);
            yield return www;

            // Skips the update on a download error, or if the Image was destroyed while waiting.
            // Unity's bool test on an Object is false once it is destroyed.
            if (www.error == null && ThisImage == true)
            {
                MyAvatar = www.texture;
                // The sprite covers the whole texture, with its pivot at the centre.
                ThisImage.sprite = Sprite.Create(MyAvatar, new Rect(0.0f, 0.0f, MyAvatar.width, MyAvatar.height), new Vector2(0.5f, 0.5f));
                ThisImage.gameObject.SetActive(true);
                ThisImage.color = Color.white;
            }//if
        }
    }
}
