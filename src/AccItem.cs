using UnityEngine;

public class AccItem : MonoBehaviour {

	public int idAcc;
	public int idType;
	public WearingScript scene;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void startDrag(){
		// The scene needs an object named "Scene Manager" with a WearingScript.
		scene = GameObject.Find("Scene Manager").GetComponent<WearingScript>();
		scene.startDragAcc(gameObject);
	}
}
