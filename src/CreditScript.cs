using UnityEngine;

public class CreditScript : MonoBehaviour {

	public GameObject popup;

	void Awake(){
		// Shrinks the popup to zero first, so Start's grow-in starts from nothing.
		LeanTween.scale(popup, new Vector3(0, 0), 0);
	}

	// Use this for initialization
	void Start () {
		LeanTween.scale(popup, new Vector3 (1.6f,1.6f), .5f).setEase(LeanTweenType.easeOutBack);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void closeIt(){
		LeanTween.scale(popup, new Vector3 (0, 0), .5f).setEase(LeanTweenType.easeInBack).setOnComplete(afterClose);
	}

	/// <summary>
	/// Destroys the whole credit object once the close tween ends.
	/// </summary>
	void afterClose(){
		Destroy(gameObject);
	}
}
