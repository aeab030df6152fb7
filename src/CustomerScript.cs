/*
 * Builds a lobby customer from random or saved looks, shows an order bubble and reacts to taps.
 * setChara fixes the customer's slot and appearance, and setBuble reads the idChara it sets. Both
 * keep their choices in Reg, so a returning customer (itsNew false) is rebuilt the same way. A tap
 * in the lobby asks the LobyScript to take this customer's order after a delay. addAcc later
 * copies saved accessories onto the customer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CustomerScript : MonoBehaviour {

    public int idChara;
	public Animator anim;
	public GameObject bubleOrder;
    public SpriteRenderer face, hairFront, hairBack, dress, dressHand1, dressHand2;
    public GameObject accContainer, acc;
    public SpriteRenderer accCloth, accFront;
    public LobyScript scene;
	public SpriteRenderer[] bodyPart;
	public SpriteRenderer clothOrder, accOrder;
	private GameObject accItem;
	public bool inLoby = true;

	int currentFace = 1;
	int currentHair = 1;
	int currentDress = 1;

	private List<int> clothList = new List<int>();
	private List<int> polaList = new List<int>();

	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Int Random.Range excludes its upper bound, so dress is 1..3 and hair and face are 1..6; id 1
	/// uses the first Reg slot, any other id the second.
	/// </summary>
	public void setChara(bool itsNew, int idCust){
		idChara = idCust;
		if(itsNew){
			currentDress = Random.Range(1, 4);
			currentHair = Random.Range(1, 7);
			currentFace = Random.Range(1, 7);
            if (idCust == 1)
            {
                Reg.custDress = currentDress;
			    Reg.custHair = currentHair;
			    Reg.custFace = currentFace;
            }
            else
            {
                Reg.custDress2 = currentDress;
                Reg.custHair2 = currentHair;
                Reg.custFace2 = currentFace;
            }
            

		}else{
            if (idCust == 1)
            {
                currentDress = Reg.custDress;
			    currentHair = Reg.custHair;
			    currentFace = Reg.custFace;
            }
            else
            {
                currentDress = Reg.custDress2;
                currentHair = Reg.custHair2;
                currentFace = Reg.custFace2;
            }
		}
		

		setFace();
		setDress();
		setHair();
	}

	public void setBuble(bool itsNew){
		int rCloth = 1;
		int rPol = 1;

		// Gathers 1-based ids of cloths (of 5) and patterns (of 10) whose storage flag is 1; when
		// itsNew is true each list must be non-empty or the indexing below throws.
		for(int i = 0; i < 5; i++){
			if(Reg.clothStorage[i, 0] == 1){
				clothList.Add(i + 1);
			}
		}
		for(int i = 0; i < 10; i++){
			if(Reg.polaStorage[i, 0] == 1){
				polaList.Add(i + 1);
			}
		}

		rCloth = Random.Range(0, clothList.Count);
		rPol  = Random.Range(0, polaList.Count);
		Debug.Log("randCloth: " + rCloth);
		Debug.Log("randPatern: " + rPol);

        

        if (idChara == 1)
        {
            
            if (itsNew)
            {
                Reg.clothOrder1 = clothList[rCloth];
                Reg.paternOrder1 = polaList[rPol];
                Debug.Log("clothList: " + clothList[rCloth]);
				Debug.Log("polaList: " + polaList[rPol]);
            }
            // Pattern 3 with cloth 2 loads ClothRound_3_2; the accessory sprite depends on the
            // pattern alone.
            clothOrder.sprite = Resources.Load<Sprite>("Cloth/Round/ClothRound_" + Reg.paternOrder1 + "_" + Reg.clothOrder1);
            accOrder.sprite = Resources.Load<Sprite>("Cloth/Acc/Acc_" + Reg.paternOrder1);
        }else{
            if(itsNew){
				Reg.clothOrder2 = clothList[rCloth];
				Reg.paternOrder2 = polaList[rPol];
			}
			clothOrder.sprite = Resources.Load<Sprite>("Cloth/Round/ClothRound_" + Reg.paternOrder2 + "_" + Reg.clothOrder2);
            accOrder.sprite = Resources.Load<Sprite>("Cloth/Acc/Acc_" + Reg.paternOrder2);
		}

		// The negative x scale mirrors the bubble horizontally.
		LeanTween.scale(bubleOrder, new Vector3 (-1.5f, 1.5f), .5f).setEase(LeanTweenType.easeOutBack);
	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown()
	{
		Soundmanager.instance.playSFX("sfx_laught");
		anim.Play("Happy");

		// Only in the lobby does a tap lead to takeOrder, 1.5 seconds later through delayOrder.
		if(inLoby){
			StartCoroutine(delayOrder());
		}
	}

	IEnumerator delayOrder(){
		yield return new WaitForSeconds (1.5f);
		scene.takeOrder(idChara);
	}

	public void setDress(){
		dress.sprite = Resources.Load<Sprite> ("Chara/Body/Dress_" + currentDress);

		// Only dress 1 shows the two hand sprites.
		if (currentDress == 1) {
			dressHand1.gameObject.SetActive(true);
			dressHand2.gameObject.SetActive(true);
		} else {
			dressHand1.gameObject.SetActive(false);
			dressHand2.gameObject.SetActive(false);
		}
	}

	public void setFace(){
		face.sprite = Resources.Load<Sprite> ("Chara/Body/FaceSmile_" + currentFace);
	}

	/// <summary>
	/// setExp("Smile") loads the same sprite as setFace.
	/// </summary>
	public void setExp(string exp){
		face.sprite = Resources.Load<Sprite> ("Chara/Body/Face" + exp + "_" + currentFace);
	}

	public void setHair(){
		hairFront.sprite = Resources.Load<Sprite> ("Chara/Body/HairFront_" + currentHair);

		// Hair 1 to 4 have a back layer; 5 and 6 hide it.
		if (currentHair < 5) {
			hairBack.gameObject.SetActive (true);
			hairBack.sprite = Resources.Load<Sprite> ("Chara/Body/HairBack_" + currentHair);
		} else {
			hairBack.gameObject.SetActive (false);
		}
	}

	public void setLayer(bool inFront){
		for (int i = 0; i < bodyPart.Length; i++) {
			if (inFront) {
				bodyPart [i].GetComponent<SpriteRenderer> ().sortingLayerName = "Item 4";
			} else {
				bodyPart [i].GetComponent<SpriteRenderer> ().sortingLayerName = "Item 3";
			}
		}
	}

	public void addAcc(){
		// Rows 1 to 3 of Reg.accProperties are read, row 0 never. Column 0 is the accessory id,
		// with 0 meaning empty; columns 1 and 2 are the local position, 3 the uniform scale and 4
		// the z angle.
		for(int i = 1; i < 4; i++){
			if(Reg.accProperties[i, 0] != 0){
				accItem = Instantiate(Resources.Load<GameObject>("Cloth/OtherAcc/Acc"));
				accItem.transform.SetParent(accContainer.transform);
				accItem.transform.localScale = new Vector3(Reg.accProperties[i, 3], Reg.accProperties[i, 3]);
				accItem.transform.localPosition = new Vector3(Reg.accProperties[i, 1], Reg.accProperties[i, 2]);
				// The angle is set in world space, while position and scale are local to
				// accContainer.
				accItem.transform.eulerAngles = new Vector3(0, 0, Reg.accProperties[i, 4]);
				accItem.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Cloth/OtherAcc/Acc " + Reg.accProperties[i, 0]);
				// With its collider off, the copied accessory takes no clicks or drags.
				accItem.GetComponent<Collider2D>().enabled = false;
			}
		}
	}
}
