using UnityEngine;

public static class TransformDeepChildExtension {

	//Searches the whole child tree (depth first) for a child with that name, null if there is none
	public static Transform FindDeepChild(this Transform aParent, string aName){
		foreach (Transform child in aParent) {
			if (child.name == aName) {
				return child;
			}
			Transform result = child.FindDeepChild (aName);
			if (result) {
				return result;
			}
		}
		return null;
	}
}
