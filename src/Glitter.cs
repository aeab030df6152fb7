using UnityEngine;

public class Glitter : MonoBehaviour {

	public float delayTime;

	// Use this for initialization
	void Start () {
		// The object is removed delayTime seconds after Start.
		Destroy(gameObject, delayTime);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
