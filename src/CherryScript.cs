using UnityEngine;

public class CherryScript : MonoBehaviour {

	public Animator anim;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Needs a collider on this object to receive taps.
	/// </summary>
	void OnMouseDown()
	{
		Soundmanager.instance.playSFX("sfx_aw");
		anim.Play("Happy");
	}
}
