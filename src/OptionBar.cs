using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The option bar of one storage ("Cloth", "Pola" or "Acc"): each option's lock shows while its
/// item is not owned.
/// </summary>
public class OptionBar : MonoBehaviour {

	public string storage;
	public GameObject[] locks;
	public Scrollbar scroll;

	void Start () {
		if (storage == "Cloth") {
			setClothOption();
		} else if (storage == "Pola") {
			setPolaOption();
		} else {
			setAccOption();
		}
	}

	public void setClothOption(){
		setLocks(Reg.clothStorage);
	}

	public void setPolaOption(){
		setLocks(Reg.polaStorage);
	}

	public void setAccOption(){
		setLocks(Reg.accStorage);
	}

	void setLocks(int[,] items){
		for (int i = 0; i < locks.Length; i++) {
			locks[i].SetActive(items[i, 0] == 0);
		}
	}

	public void startScroll(){
		LeanTween.value(gameObject, scrollTo, 0, 1, 1f);
	}

	void scrollTo(float val){
		scroll.value = val;
	}
}
