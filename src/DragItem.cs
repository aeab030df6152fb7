/*
 * After OnDrag is called, disables the collider once the local position leaves x in [-2, 2] or y
 * in [-1, 4]; nothing here re-enables it.
 */
using UnityEngine;

public class DragItem : MonoBehaviour {

	public bool isDrag = false;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isDrag){
			if(gameObject.transform.localPosition.x > 2 || gameObject.transform.localPosition.x < -2){
				gameObject.GetComponent<Collider2D>().enabled = false;
			}
			if(gameObject.transform.localPosition.y > 4 || gameObject.transform.localPosition.y < -1){
				gameObject.GetComponent<Collider2D>().enabled = false;
			}
		}
	}

	public void OnDrag(){
		isDrag = true;
	}
}
