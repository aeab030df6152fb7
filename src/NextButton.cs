using UnityEngine;

/// <summary>
/// The Next button: hidden (scale 0) until a scene shows it.
/// </summary>
public class NextButton : MonoBehaviour {

	public bool showBtn;

	void Awake () {
		LeanTween.scale(gameObject, new Vector3(0, 0), 0);
	}

	public void showButton(){
		showBtn = true;
		LeanTween.scale(gameObject, new Vector3(1, 1), .5f).setEase(LeanTweenType.easeOutBack);
	}

	public void hideButton(){
		showBtn = false;
		LeanTween.scale(gameObject, new Vector3(0, 0), .5f).setEase(LeanTweenType.easeInBack);
	}
}
