/*
 * Runs the lobby, where up to two customers arrive, wait to be served and leave after paying. Each
 * customer has its own slot, and each slot has a show flag and an order flag in Reg; those flags
 * are still set when the scene is reloaded after a design. Update's countdown, driven by
 * waitingcustomer, waitTimer and prepare1, picks which slot fills next. The coroutines chain the
 * walk-in, the order bubble, the payment and the walk-out. The shop popup turns taps off while it
 * is open, and afterShoping turns them back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LobyScript : MonoBehaviour
{
	void Start()
	{
		// Slot 1 is preferred: if both slots are empty, the first branch sets prepare1 true and
		// waitingcustomer true, so the second branch is skipped and customer 1 arrives once the
		// initial waitTimer of 3 runs out.
		Reg.countPlay++;

		if (Reg.cust1Show == true)
		{
			showCust1();
		}
		else
		{
			if (waitingcustomer == false)
			{
				prepare1 = true;
				waitingcustomer = true;
			}
		}

		if (Reg.cust2Show == true)
		{
			showCust2();
		}
		else
		{
			if (waitingcustomer == false)
			{
				prepare1 = false;
				waitingcustomer = true;
			}
		}

		checkMoney();
		// A zero-duration tween sets the "+money" label's alpha to 0, so it stays hidden until a
		// payment.
		LeanTween.value(plusMoney.gameObject, ChangeFillMoney, 1, 0, 0);
	}

	void Update()
	{
		if (waitingcustomer == true)
		{
			// When the countdown ends it is reset to 12, and the slot chosen by prepare1 is filled
			// only if that slot is still empty.
			waitTimer -= Time.deltaTime;
			if (waitTimer <= 0)
			{
				waitingcustomer = false;
				waitTimer = 12;
				if (prepare1 == true)
				{
					if (Reg.cust1Show == false)
					{
						showCust1();
					}
				}
				else 
				{
					if (Reg.cust2Show == false)
					{
						showCust2();
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds customer 1 along one of two paths. A new arrival walks in from x -10 to -1. A
	/// customer already marked as shown is placed at -1 straight away, and is either dressed and
	/// paid (order done) or left waiting with the bubble off.
	/// </summary>
	void showCust1()
	{
		countCust++;
		cust_1 = Instantiate(Resources.Load<CustomerScript>("Chara/Customer"));
		cust_1.transform.SetParent(charaContainer.transform);
		// The negative x scale mirrors the sprite horizontally.
		cust_1.transform.localScale = new Vector3(-0.75f, 0.75f);
		cust_1.accCloth.gameObject.SetActive(false);
		cust_1.accFront.gameObject.SetActive(false);
		cust_1.inLoby = true;
		cust_1.scene = this.gameObject.GetComponent<LobyScript>();
		cust_1.setLayer(true);

		if (Reg.cust1Show == false)
		{
			Reg.cust1Show = true;
			cust_1.transform.localPosition = new Vector3(-10, -5);
			cust_1.setChara(true, 1);
			cust_1.anim.Play("Walk");
			// The collider stays off while walking in, so the customer can't be tapped; startOrder
			// turns it back on.
			cust_1.GetComponent<Collider2D>().enabled = false;
			LeanTween.moveLocalX(cust_1.gameObject, -1, 3).setOnComplete(backLayer1);
			StartCoroutine(startOrder(true, 3f));
		}
		else
		{
			cust_1.transform.localPosition = new Vector3(-1, -5);
			cust_1.setChara(false, 1);
			if (Reg.order == true)
			{
				cust_1.accCloth.gameObject.SetActive(true);
				cust_1.accFront.gameObject.SetActive(true);
				cust_1.accCloth.sprite = Resources.Load<Sprite>("Cloth/Round/ClothRound_" + Reg.idPola + "_" + Reg.idCloth);
				cust_1.accFront.sprite = Resources.Load<Sprite>("Cloth/Acc/Acc_" + Reg.idPola);

				// Row 0 of Reg.accProperties holds, by its use here, the accessory's x, y, uniform
				// scale and z rotation.
				cust_1.acc.transform.localPosition = new Vector3(Reg.accProperties[0, 1], Reg.accProperties[0, 2]);
				cust_1.acc.transform.localScale = new Vector3(Reg.accProperties[0, 3], Reg.accProperties[0, 3]);
				cust_1.acc.transform.eulerAngles = new Vector3(0, 0, Reg.accProperties[0, 4]);
				cust_1.addAcc();

				Soundmanager.instance.playSFX("sfx_aw");
				cust_1.anim.Play("Happy");
				StartCoroutine(delayBeforeGo());
			}
			else
			{
				cust_1.setBuble(false);
				cust_1.setLayer(false);
			}
		}
	}

	/// <summary>
	/// Mirrors showCust1 for slot 2, using Reg.order2. This customer stops at x -5 and walks in
	/// over 1.5 s instead of 3.
	/// </summary>
	void showCust2()
	{
		countCust++;
		cust_2 = Instantiate(Resources.Load<CustomerScript>("Chara/Customer"));
		cust_2.transform.SetParent(charaContainer.transform);
		cust_2.transform.localScale = new Vector3(-0.75f, 0.75f);
		cust_2.accCloth.gameObject.SetActive(false);
		cust_2.accFront.gameObject.SetActive(false);
		cust_2.inLoby = true;
		cust_2.scene = this.gameObject.GetComponent<LobyScript>();
		cust_2.setLayer(true);

		if (Reg.cust2Show == false)
		{
			Reg.cust2Show = true;
			cust_2.transform.localPosition = new Vector3(-10, -5);
			cust_2.setChara(true, 2);
			cust_2.anim.Play("Walk");
			cust_2.GetComponent<Collider2D>().enabled = false;
			LeanTween.moveLocalX(cust_2.gameObject, -5, 1.5f).setOnComplete(backLayer2);
			StartCoroutine(startOrder(false, 1.5f));
		}
		else
		{
			cust_2.transform.localPosition = new Vector3(-5, -5);
			cust_2.setChara(false, 2);
			if (Reg.order2 == true)
			{
				cust_2.accCloth.gameObject.SetActive(true);
				cust_2.accFront.gameObject.SetActive(true);
				cust_2.accCloth.sprite = Resources.Load<Sprite>("Cloth/Round/ClothRound_" + Reg.idPola + "_" + Reg.idCloth);
				cust_2.accFront.sprite = Resources.Load<Sprite>("Cloth/Acc/Acc_" + Reg.idPola);
				
				cust_2.acc.transform.localPosition = new Vector3(Reg.accProperties[0, 1], Reg.accProperties[0, 2]);
				cust_2.acc.transform.localScale = new Vector3(Reg.accProperties[0, 3], Reg.accProperties[0, 3]);
				cust_2.acc.transform.eulerAngles = new Vector3(0, 0, Reg.accProperties[0, 4]);
				cust_2.addAcc();

				Soundmanager.instance.playSFX("sfx_aw");
				cust_2.anim.Play("Happy");
				StartCoroutine(delayBeforeGo());
			}
			else
			{
				cust_2.setBuble(false);
				cust_2.setLayer(false);
			}
		}
	}

	void backLayer1()
	{
		cust_1.setLayer(false);
	}

	void backLayer2()
	{
		cust_2.setLayer(false);
	}

	/// <summary>
	/// The delay matches the walk-in tween, so the greeting plays on arrival. After a further 1.5 s
	/// the bubble shows, and the collider turns on unless the shop is open. Example: the first
	/// arrival leaves countCust at 1, so the other slot is queued to arrive in 5 s.
	/// </summary>
	IEnumerator startOrder(bool cust1, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		Soundmanager.instance.playSFX("sfx_hai");
		cherry.anim.Play("Bye");
		if (cust1 == true)
		{
			cust_1.anim.Play("Bye");
		}
		else
		{
			cust_2.anim.Play("Bye");
		}
		yield return new WaitForSeconds(1.5f);
		if (cust1 == true)
		{
			if (shopIsShow == false)
			{
				cust_1.GetComponent<Collider2D>().enabled = true;
			}
			cust_1.setBuble(true);
		}
		else
		{
			if (shopIsShow == false)
			{
				cust_2.GetComponent<Collider2D>().enabled = true;
			}
			cust_2.setBuble(true);
		}

		if (countCust < 2)
		{
			waitingcustomer = true;
			waitTimer = 5;
			if (cust1 == true)
			{
				prepare1 = false;
			}
			else
			{
				prepare1 = true;
			}
		}
		
	}
	
	/// <summary>
	/// Handles payment 0.5 s after the happy reaction, then the leaving 1.5 s later. Only a slot
	/// whose order flag is set walks off to x 13; clearing the flag and the show flag first means a
	/// reload won't bring that customer back.
	/// </summary>
	IEnumerator delayBeforeGo()
	{
		yield return new WaitForSeconds(0.5f);
		addMoreMoney();
		yield return new WaitForSeconds(1.5f);
		Soundmanager.instance.playSFX("sfx_laught");
		cherry.anim.Play("Bye");
		if (Reg.order == true)
		{
			Reg.order = false;
			Reg.cust1Show = false;
			cust_1.anim.Play("Walk");
			LeanTween.moveLocalX(cust_1.gameObject, 13, 3).setOnComplete(custGone1);
		}
		if (Reg.order2 == true)
		{
			Reg.order2 = false;
			Reg.cust2Show = false;
			cust_2.anim.Play("Walk");
			LeanTween.moveLocalX(cust_2.gameObject, 13, 5).setOnComplete(custGone2);
		}
	}
	
	/// <summary>
	/// Runs at the end of the walk-out. It frees the slot, resets that slot's Reg appearance values
	/// to 1 and queues the same slot to arrive again in 5 s.
	/// </summary>
	void custGone1()
	{
		countCust--;
		Destroy(cust_1.gameObject);
		Reg.custFace = 1;
		Reg.custDress = 1;
		Reg.custHair = 1;
		prepare1 = true;
		waitingcustomer = true;
		waitTimer = 5;
	}

	void custGone2()
	{
		countCust--;
		Destroy(cust_2.gameObject);
		Reg.custFace2 = 1;
		Reg.custDress2 = 1;
		Reg.custHair2 = 1;
		prepare1 = false;
		waitingcustomer = true;
		waitTimer = 5;
	}

	/// <summary>
	/// Marks which customer is served before leaving for the designer scene. On return, showCust
	/// sees the show flag still set and takes the dressed-and-pay path.
	/// </summary>
	public void takeOrder(int idCust)
	{
		if (idCust == 1)
		{
			Reg.order = true;
		}
		else
		{
			Reg.order2 = true;
		}
		SceneSwitchR.To("DesignerScene", true);
	}

	/// <summary>
	/// Turns off every tappable collider so that taps reach only the shop. shopIsShow stops
	/// startOrder from turning a customer's collider back on while the shop is up.
	/// </summary>
	public void showShop()
	{
		if (cherry != null)
		{
			cherry.GetComponent<Collider2D>().enabled = false;
		}
		if (cust_1 != null)
		{
			cust_1.GetComponent<Collider2D>().enabled = false;
		}
		if (cust_2 != null)
		{
			cust_2.GetComponent<Collider2D>().enabled = false;
		}
		shopIsShow = true;
		shop = Instantiate(Resources.Load<ShopScript>("UI/Shop"));
		shop.transform.SetParent(canvas.transform);
		shop.transform.localPosition = new Vector3(0, 0);
		shop.transform.localScale = new Vector3(1.6f, 1.6f);
		shop.currentScene = "Loby";
		shop.sceneLoby = this.gameObject.GetComponent<LobyScript>();
	}

	public void afterShoping()
	{
		if (cherry != null)
		{
			cherry.GetComponent<Collider2D>().enabled = true;
		}
		// Only a customer whose order bubble is up takes a tap again; one walking in or out stays off.
		if (cust_1 != null && cust_1.bubleOrder.transform.localScale.x != 0)
		{
			cust_1.GetComponent<Collider2D>().enabled = true;
		}
		if (cust_2 != null && cust_2.bubleOrder.transform.localScale.x != 0)
		{
			cust_2.GetComponent<Collider2D>().enabled = true;
		}
		shopIsShow = false;
		checkMoney();
	}

	public int countCust;
	public bool waitingcustomer;
	public bool shopIsShow;
	public CherryScript cherry;
	private CustomerScript cust_1;
	private CustomerScript cust_2;
	private bool prepare1 = true;
	public Text myMoney;
	public Text plusMoney;
	public Animator cashier;
	public GameObject charaContainer;
	private ShopScript shop;
	public GameObject canvas;
	public float waitTimer = 3;

	void checkMoney()
	{
		myMoney.text = Reg.myMoney.ToString();
	}

	/// <summary>
	/// Shows the gain with a zero-duration tween to full alpha, then moves the label to y 0 while
	/// fading it out over 1 s. The total text refreshes only when the move ends, although
	/// Reg.myMoney is already raised before the save.
	/// </summary>
	void addMoreMoney()
	{
		cashier.Play("On");
		Soundmanager.instance.playSFX("sfx_cashier");
		LeanTween.value(plusMoney.gameObject, ChangeFillMoney, 0, 1, 0f);
		plusMoney.text = "+ " + Reg.plusMoney.ToString();
		Reg.myMoney += Reg.plusMoney;
		LeanTween.moveLocalY(plusMoney.gameObject, 0, 1).setOnComplete(checkMoney);
		LeanTween.value(plusMoney.gameObject, ChangeFillMoney, 1, 0, 1);
		GameLib.save();
	}

	/// <summary>
	/// Keeps the label's yellow tint and changes only its alpha, which runs from 0 to 1.
	/// </summary>
	private void ChangeFillMoney(float val)
	{
		plusMoney.color = new Color(1f, 0.9f, 0f, val);
	}
}
