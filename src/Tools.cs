using UnityEngine;

/// <summary>
/// A tool of the making scene ("Scissors", "Needle", "Glue" or "Acc"). It can be tapped once it
/// has slid in; a tap puts it back and starts it in the scene.
/// </summary>
public class Tools : MonoBehaviour {

	public string toolsName;
	public MakingScript scene;
	float startX;

	void Awake () {
		startX = transform.localPosition.x;
	}

	public void showTools(){
		GetComponent<Collider2D>().enabled = true;
	}

	void OnMouseDown(){
		GetComponent<Collider2D>().enabled = false;
		LeanTween.moveLocalX(gameObject, startX, .5f);
		scene.usingTools(toolsName);
	}
}
