/*
 * Applies a fighter's look to a model already in the scene instead of spawning one. ShowFighter
 * passes the FighterStats to ChangeTextures, which sets the body maps, body blend shapes, gloves,
 * matching hair and beard, and shorts on PlayerMesh and PlayerGO in place. Unlike the skinning in
 * Show_Club_Fighters, it skips two extra body blend shapes, uses another beard blend shape index,
 * and accepts shorts with either renderer type.
 */
using UnityEngine;

public class Show_PrefabFighterVisual : MonoBehaviour {

	/// <summary>
	/// The body mesh carries the skin material on slot 0 and the gloves material on slot 1.
	/// </summary>
	public SkinnedMeshRenderer PlayerMesh;

	/// <summary>
	/// The root is searched for the head bone and the Shorts object.
	/// </summary>
	public GameObject PlayerGO;

	public void ShowFighter(FighterStats Playerer_Script2)
	{
		
		ChangeTextures(Playerer_Script2);


	}

	void ChangeTextures(FighterStats Playerer_Script)
	{
		// DIFUSE MAP

		PlayerMesh.materials[0].SetTexture("_DiffuseBase", Resources.Load("Skins/" + Playerer_Script.Skin_Name) as Texture);

		////// NORMAL MAP

		PlayerMesh.materials[0].SetTexture("_NormalMap", Resources.Load("Normalmap/" + Playerer_Script.NormalMap_Name) as Texture);

		////// SPECULAR MAP

		PlayerMesh.materials[0].SetTexture("_Spec", Resources.Load("SpecularMap/" + Playerer_Script.SpecularMap_Name) as Texture);

		///// TATTOO 

		if (Playerer_Script.Tattoo_Name != string.Empty) {
			PlayerMesh.materials [0].SetTexture ("_Overlay_copy", Resources.Load ("Tattoos/" + Playerer_Script.Tattoo_Name) as Texture);
		}


		// Fat and Muscle Parameters

		if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants")
		{
			// Fat
			PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(2, Playerer_Script.Fat);

			// Muscle
			PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(3, Playerer_Script.Muscle);
		}


		///// Exclusive Items

		if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == string.Empty || Playerer_Script.Prefab_MeshName == "BasePants")
		{
			PlayerMesh.materials[1].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;


			// Only the children of this head bone whose names match the fighter's hair and beard
			// are switched on.
			Transform bone = PlayerGO.transform.FindDeepChild("Bip001 Head");

			foreach (Transform child in bone)
			{

				if (child.name == Playerer_Script.Hair_Name)
				{
					child.gameObject.SetActive(true);
					// Both colour methods run before HairColorSetup is read for the tint.
					Playerer_Script.HairColorSwitch();
					Playerer_Script.ColorSwitchFunc();

					child.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;

				}
			}

			foreach (Transform child in bone)
			{

				if (child.name == Playerer_Script.Beard_Name)
				{
					child.gameObject.SetActive(true);


					Playerer_Script.HairColorSwitch();

					Playerer_Script.ColorSwitchFunc();



				

					if (child.gameObject.GetComponent<MeshRenderer>())
					{
						child.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;
					}

					if (child.gameObject.GetComponent<SkinnedMeshRenderer>())
					{
						child.gameObject.GetComponent<SkinnedMeshRenderer>().material.color = Playerer_Script.HairColorSetup;

						// Both these beards take Fat on blend shape index 1.
						if (child.gameObject.name == "Beard Wood" || child.gameObject.name == "BeardGar")
						{
							child.gameObject.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(1, Playerer_Script.Fat);
						}
					}
				

				}
			}


			if (Playerer_Script.PantsBool)
			{
				Transform ShortsBone = PlayerGO.transform.FindDeepChild("Shorts");

				Object.Destroy(ShortsBone.gameObject);
			}

			// Shorts are textured whenever there are no pants. A SkinnedMeshRenderer takes its
			// texture from Resources/Shorts and a MeshRenderer from Resources/Clothes, both by
			// Shorts_Name.
			if (Playerer_Script.PantsBool == false)
			{
                Debug.Log("YEH");


				Transform ShortsBone = PlayerGO.transform.FindDeepChild("Shorts");

                if (ShortsBone.GetComponent<SkinnedMeshRenderer>())
                {
                    ShortsBone.GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = Resources.Load("Shorts/" + Playerer_Script.Shorts_Name) as Texture;

                }


                if (ShortsBone.GetComponent<MeshRenderer>())
                {
             

                    ShortsBone.GetComponent<MeshRenderer>().materials[0].mainTexture = Resources.Load("Clothes/" + Playerer_Script.Shorts_Name) as Texture;
                }



                // Fat and Muscle Parameters

                if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants")
				{


					// The shorts follow the body's fat and muscle on their own indices 0 and 1.
					ShortsBone.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, Playerer_Script.Fat);

					ShortsBone.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(1, Playerer_Script.Muscle);

				}


			}

			PlayerMesh.materials[0].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;
		}
	}

}
