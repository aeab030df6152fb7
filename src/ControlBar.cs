using UnityEngine;

public class ControlBar : MonoBehaviour {

	public GameObject currentItem;
	public WearingScript scene;

	private float maxScale, minScale;
	public GameObject btnDelete;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Bounds are ±0.5 around the scale at selection, using x only. From 1.0, steps must stay above
	/// 0.5 and below 1.5. Reselecting recentres the bounds.
	/// </summary>
	public void setItem(GameObject item){
		currentItem = item;
		maxScale = currentItem.transform.localScale.x + .5f;
		minScale = currentItem.transform.localScale.x - .5f;

	}

	public void plusDown(){
		Soundmanager.instance.playSFX("sfx_button");
		float newScale = currentItem.transform.localScale.x + .1f;
		if(newScale < maxScale){
			// A zero-duration tween applies the scale at once.
			LeanTween.scale(currentItem, new Vector3 (newScale, newScale), 0f);
		}
	}

	public void minDown(){
		Soundmanager.instance.playSFX("sfx_button");
		float newScale = currentItem.transform.localScale.x - .1f;
		if(newScale > minScale){
			LeanTween.scale(currentItem, new Vector3 (newScale, newScale), 0f);
		}
	}

	public void rotRight(){
		Soundmanager.instance.playSFX("sfx_button");
		// Subtracting degrees turns clockwise.
		currentItem.transform.eulerAngles = new Vector3(0, 0, currentItem.transform.eulerAngles.z - 10);
	}

	public void rotLeft(){
		Soundmanager.instance.playSFX("sfx_button");
		currentItem.transform.eulerAngles = new Vector3(0, 0, currentItem.transform.eulerAngles.z + 10);
	}

	public void deleteDown(){
		Soundmanager.instance.playSFX("sfx_button");
		// Removal is left to the scene, keyed by the item's place in accList; an item already
		// deleted is no longer there.
		int accIndex = scene.accList.IndexOf(currentItem);
		if (accIndex >= 0)
			scene.revAcc(accIndex);
	}
}
