/*
 * Drives the title screen: intro tweens, a pulsing play button, a credits popup and an
 * Indonesian/English language toggle kept in Reg.itsEnglish. Play clears both customer order
 * flags, loads through GameLib and switches to the lobby.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mainmenu : MonoBehaviour
{
	public GameObject title, btnPlay, btnMenu, canvas;
	private GameObject credits;
	public Image flags;
	public Image languages;
	private GameObject languangesPopup;

	/// <summary>
	/// Zero-duration tweens move the title and menu and shrink the play button before the first
	/// frame, so that delayShow can animate them into place.
	/// </summary>
	void Awake()
	{
		LeanTween.moveLocalY(title, 250, 0);
		LeanTween.moveLocalY(btnMenu, -150, 0);
		LeanTween.scale(btnPlay, new Vector3(0, 0), 0);
	}

	void Start()
	{
		StartCoroutine(delayShow());
		// Start shows the current language. changeLang flips it and then shows the new one.
		if (Reg.itsEnglish == false)
		{
			Reg.itsEnglish = false;
			flags.sprite = Resources.Load<Sprite>("UI/Indonesia_icon");
			languages.sprite = Resources.Load<Sprite>("UI/Indonesia");
		}
		else
		{
			Reg.itsEnglish = true;
			flags.sprite = Resources.Load<Sprite>("UI/English_icon");
			languages.sprite = Resources.Load<Sprite>("UI/English");
		}

		// SetNativeSize resizes each Image to fit its newly loaded sprite.
		flags.SetNativeSize();
		languages.SetNativeSize();
	}

	void Update()
	{
		
	}

	IEnumerator delayShow()
	{
		yield return new WaitForSeconds(0.5f);
		LeanTween.moveLocalY(title, -230, 0.5f).setEase(LeanTweenType.easeOutBack);
		
		yield return new WaitForSeconds(0.3f);
		LeanTween.moveLocalY(btnMenu, 230, 0.5f).setEase(LeanTweenType.easeOutBack);

		yield return new WaitForSeconds(0.3f);
		// goSmall and goBig call each other on completion, so the play button pulses between scale
		// 0.7 and 0.8 with no end.
		LeanTween.scale(btnPlay, new Vector3(0.8f, 0.8f), 0.5f).setEase(LeanTweenType.easeOutBack).setOnComplete(goSmall);
	}

	void goSmall()
	{
		LeanTween.scale(btnPlay, new Vector3(0.7f, 0.7f), 0.5f).setOnComplete(goBig);
	}

	void goBig()
	{
		LeanTween.scale(btnPlay, new Vector3(0.8f, 0.8f), 0.5f).setOnComplete(goSmall);
	}

	public void letsPlay()
	{
		// With both order flags cleared, the lobby won't take a customer already marked as shown
		// down the paid path.
		Reg.order = false;
		Reg.order2 = false;
		GameLib.load();
		Soundmanager.instance.playSFX("sfx_button");
		SceneSwitchR.To("LobyScene", false);
	}

	public void showCredits()
	{
		Soundmanager.instance.playSFX("sfx_button");
		credits = Instantiate(Resources.Load<GameObject>("UI/Credits"));
		credits.transform.SetParent(canvas.transform);
		credits.transform.localPosition = new Vector3(0, 0);
		credits.transform.localScale = new Vector3(1f, 1f);
	}

	public void moreDown()
	{
		Soundmanager.instance.playSFX("sfx_button");
	}

	public void changeLang()
	{
		Soundmanager.instance.playSFX("sfx_button");
		if (Reg.itsEnglish == true)
		{
			Reg.itsEnglish = false;
			flags.sprite = Resources.Load<Sprite>("UI/Indonesia_icon");
			languages.sprite = Resources.Load<Sprite>("UI/Indonesia");
		}
		else
		{
			Reg.itsEnglish = true;
			flags.sprite = Resources.Load<Sprite>("UI/English_icon");
			languages.sprite = Resources.Load<Sprite>("UI/English");
		}

		flags.SetNativeSize();
		languages.SetNativeSize();
	}
}
