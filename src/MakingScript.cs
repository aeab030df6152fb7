/*
 * Steps the player through making a garment. page counts the stage: 1 scissors, 2 needle, 3 glue,
 * 4 accessory, 5 finish. showTools raises page and slides in the next tool. usingTools starts that
 * tool's effect. For scissors and needle, the animation is paused and dragging on this object's
 * collider sets its playback speed. afterAnim swaps the garment visuals for the finished stage and
 * calls showTools again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MakingScript : MonoBehaviour
{
	void Start()
	{
		pola.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Cloth/DesignBig/Design_" + Reg.idPola);
		// Reg.idCloth is 1-based, so cloth 1 reads row 0 of Reg.colorArr.
		cloth.GetComponent<SpriteRenderer>().color = new Color((float)Reg.colorArr[(Reg.idCloth - 1), 0],
		(float)Reg.colorArr[(Reg.idCloth - 1), 1], (float)Reg.colorArr[(Reg.idCloth - 1), 2], 1);
		showTools();
		checkMoney();
	}

	void Update()
	{
		updateMouseMovement();
		UpdateTimer();
	}

	void UpdateTimer()
	{
		// The hand hint comes back after a pause. During a drag waitTimer is reset to 8 every
		// frame, so it can't run out then; after release it starts from 3.
		if (useTool == true)
		{
			waitTimer -= Time.deltaTime;
			if (waitTimer <= 0)
			{
				waitTimer = 12;
				handTutor.SetActive(true);
			}
		}
	}

	void showTools()
	{
		page++;
		switch (page)
		{
			case 1:
				// The easeOutBack slide ends by calling the tool's own showTools.
				LeanTween.moveLocalX(scissors, 0, 0.5f).setEase(LeanTweenType.easeOutBack).setOnComplete(scissors.GetComponent<Tools>().showTools);
			break;
			case 2:
				LeanTween.moveLocalX(needle, 0.8f, 0.5f).setEase(LeanTweenType.easeOutBack).setOnComplete(needle.GetComponent<Tools>().showTools);
			break;
			case 3:
				LeanTween.moveLocalX(glue, 0, 0.5f).setEase(LeanTweenType.easeOutBack).setOnComplete(glue.GetComponent<Tools>().showTools);
			break;
			case 4:
				accTool.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Cloth/Acc/Acc_" + Reg.idPola);
				LeanTween.moveLocalX(accTool, 0, 0.5f).setEase(LeanTweenType.easeOutBack).setOnComplete(accTool.GetComponent<Tools>().showTools);
			break;
			case 5:
				showGlitter(6.8f, -3.5f);
				btnNext.showButton();
				break;
		}
	}

	public void usingTools(string toolsName)
	{
		switch (toolsName)
		{
			case "Scissors":
				Soundmanager.instance.playSFX("sfx_cartoon2");
				scissorsAnim.gameObject.SetActive(true);
				scissorsAnim.Play("Cut_" + Reg.idPola);
				// Speed 0 holds the cut animation still until a drag sets its speed in
				// updateMouseMovement.
				scissorsAnim.speed = 0;
				handTutor.SetActive(true);
				useTool = true;
				this.gameObject.GetComponent<Collider2D>().enabled = true;
			break;
			case "Needle":
				Soundmanager.instance.playSFX("sfx_cartoon2");
				needleAnim.gameObject.SetActive(true);
				needleAnim.Play("Sew_" + Reg.idPola);
				needleAnim.speed = 0;
				handTutor.SetActive(true);
				useTool = true;
				this.gameObject.GetComponent<Collider2D>().enabled = true;
			break;
			case "Glue":
				glueAnim.gameObject.SetActive(true);
				// Pattern ids 3, 4, 5 and 10 move the glue animation to set heights; every other
				// id uses 0.
				if (Reg.idPola == 3)
				{
					LeanTween.moveLocalY(glueAnim.gameObject, 1.3f, 0);
				}
				else if (Reg.idPola == 4)
				{
					LeanTween.moveLocalY(glueAnim.gameObject, 0.3f, 0);
				}
				else if (Reg.idPola == 5)
				{
					LeanTween.moveLocalY(glueAnim.gameObject, -0.7f, 0);
				}
				else if (Reg.idPola == 10)
				{
					LeanTween.moveLocalY(glueAnim.gameObject, -0.5f, 0);
				}
				else
				{
					LeanTween.moveLocalY(glueAnim.gameObject, 0, 0);
				}
				glueAnim.Play("On");
				StartCoroutine(delayGlue());
			break;
			case "Acc":
				Soundmanager.instance.playSFX("sfx_cartoon2");
				acc.SetActive(true);
				acc.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Cloth/Acc/Acc_" + Reg.idPola);
				// The accessory calls showTools itself when its scale-in ends, moving to page 5
				// without afterAnim.
				LeanTween.scale(acc, new Vector3(1, 1), 0.5f).setEase(LeanTweenType.easeOutBack).setOnComplete(showTools);
				
			break;
		}
	}

	IEnumerator delayGlue()
	{
		yield return new WaitForSeconds(0.5f);
		Soundmanager.instance.playSFX("sfx_ketchup");
	}

	/// <summary>
	/// Ends the current stage. Page 1 swaps in the flat cloth tint and fades out the cloth and
	/// pattern; page 2 fades in the round cloth; page 3 hides the glue. Tracking is then cleared
	/// and showTools moves on.
	/// </summary>
	public void afterAnim()
	{
		Soundmanager.instance.stopSfXLoop();
		this.gameObject.GetComponent<Collider2D>().enabled = false;
		switch (page)
		{
			case 1:
				clothFlat.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Cloth/Flat/ClothFlat_" + Reg.idPola);
				clothFlat.GetComponent<SpriteRenderer>().color = new Color((float)Reg.colorArr[(Reg.idCloth - 1), 0],
				(float)Reg.colorArr[(Reg.idCloth - 1), 1], (float)Reg.colorArr[(Reg.idCloth - 1), 2], 1);
				LeanTween.alpha(cloth, 0, 0.5f);
				LeanTween.alpha(pola, 0, 0.5f);
				scissorsAnim.gameObject.SetActive(false);
			break;
			case 2:
				clothRound.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Cloth/Round/ClothRound_" + Reg.idPola + "_" + Reg.idCloth);
				LeanTween.alpha(clothRound, 1, 0.5f);
				needleAnim.gameObject.SetActive(false);
			break;
			case 3:
				glueAnim.gameObject.SetActive(false);
			break;
		}
		useTool = false;
		allowTracking = false;
		setSpeed(0);
		showTools();
	}

	//********************************************* mouse move - tools logic

	
	void OnMouseDown()
	{
		lastPos = Input.mousePosition;
		allowTracking = true;
		handTutor.SetActive(false);
		if (useTool == true)
		{
			if (page == 1)
			{
				scissorsMove.Play("Move");
				Soundmanager.instance.playSfXLoop("sfx_scissors");
			}
			if (page == 2)
			{
				Soundmanager.instance.playSfXLoop("sfx_cartoon1");
			}
		}
	}

	void OnMouseUp()
	{
		waitTimer = 3;
		allowTracking = false;
		setSpeed(0);
		if (useTool == true)
		{
			Soundmanager.instance.stopSfXLoop();
			if (page == 1)
			{
				scissorsMove.Play("Idle");
			}
		}
	}

	void updateMouseMovement()
	{
		if (allowTracking == true)
		{
			delta = Input.mousePosition - lastPos;
			distance = delta.magnitude;
			Debug.Log("desit : " + distance);

			// speed is pixels moved divided by deltaTime×1000. Example: 20 px in 0.016 s gives 20
			// / 1.6 = 12.5, then /10 = 1.25, below the cap of 2.
			speed = (distance) / (Time.deltaTime * 100);
			speed /= 10;
			Debug.Log("speed : " + speed);
			

			if (speed > maxSpeed)
			{
				speed = maxSpeed;
			}

			waitTimer = 8;
			lastPos = Input.mousePosition;

			// With no movement, the animation keeps its last speed for up to 75 tracked frames
			// before pausing, and the counter then resets to 75.
			if (speed == 0)
			{
				if (tolerance != 0)
				{
					tolerance--;
					if (tolerance <= 0)
					{
						tolerance = 75;
						setSpeed(0);
					}
				}
			}
			else
			{
				setSpeed(speed);
			}
		}
	}

	/// <summary>
	/// Only pages 1 and 2 have speed-driven animations; on other pages this does nothing.
	/// </summary>
	void setSpeed(float toolSpeed)
	{
		switch (page)
		{
			case 1:
				scissorsAnim.speed = toolSpeed;
			break;
			case 2:
				needleAnim.speed = toolSpeed;
			break;
		}
	}

	//********************************************* scene for Next Scene
	public void goNextScene()
	{
		Soundmanager.instance.playSFX("sfx_button");
		SceneSwitchR.To("WearScene", true);
	}

	 //********************************************* scene for Shop
	public void showShop()
	{
		// While a tool is active, only the drag collider is turned off; otherwise the colliders
		// listed in insideCollide are. afterShoping restores the same set.
		if (useTool == true)
		{
			this.gameObject.GetComponent<Collider2D>().enabled = false;
		}
		else
		{
			for (int a = 0; a < insideCollide.Length; a++)
			{
				insideCollide[a].enabled = false;
			}
		}
		shop = Instantiate(Resources.Load<ShopScript>("UI/Shop"));
		shop.transform.SetParent(canvas.transform);
		shop.transform.localPosition = new Vector3(0, 0);
		shop.transform.localScale = new Vector3(1.6f, 1.6f);
		shop.currentScene = "Making";
		shop.sceneMaking = this.gameObject.GetComponent<MakingScript>();
	}

	public void afterShoping()
	{
		if (useTool == true)
		{
			this.gameObject.GetComponent<Collider2D>().enabled = true;
		}
		else
		{
			for (int a = 0; a < insideCollide.Length; a++)
			{
				insideCollide[a].enabled = true;
			}
		}
		checkMoney();
	}

	//********************************************* variable

	private int page;
	public GameObject cloth, pola;
	public GameObject clothFlat, clothRound, acc;
	public GameObject scissors, needle, glue, accTool;
	public Animator scissorsAnim, scissorsMove, needleAnim, glueAnim;
	public GameObject handTutor;
	private float maxSpeed = 2;
	private int tolerance = 75;
	private float progressSpeed = 0.02f;
	public NextButton btnNext;
	public Text myMoney;
	public float waitTimer = 3;
	private ShopScript shop;
	public GameObject canvas;
	public Collider2D[] insideCollide;
	private Vector3 lastPos;
	private Vector2 delta;
	private float speed, distance, progress;
	public bool useTool;
	private bool allowTracking;
	private GameObject glitter;

	void checkMoney()
	{
		myMoney.text = Reg.myMoney.ToString();
	}

	void showGlitter(float xpos, float ypos)
	{
		glitter = Instantiate(Resources.Load<GameObject>("Effect/Falling Stars"));
		glitter.transform.SetParent(this.gameObject.transform);
		glitter.transform.localPosition = new Vector3(xpos, ypos);
		glitter.transform.localScale = new Vector3(1f, 1f);
	}
}
