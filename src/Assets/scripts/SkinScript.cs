using UnityEngine;

//sits on the item prefabs (ShortsPrefab, GlovesPrefab, HairsPrefab, BeardsPrefab, TattoosPrefab)
public class SkinScript : MonoBehaviour {

	public string NameString; //name of the texture or of the head child that the item shows
	public int Gold_PriceInt; //price in Gold, 0 = sold for Silver
	public int Silver_PriceInt;
	public bool AvaibleByStart; //every fighter has it from the start
	public bool NotInStore; //never sold in the store
}
