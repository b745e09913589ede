/*
 * Runs the gameplay screen's HUD, level goals, sound effects and level navigation, keyed on the
 * static leveldeterminerui.currentLevel. Start sets the level's customer count and turns on that
 * level's MainGameController items, shows the goal canvas, and after four seconds hides it and
 * activates the game controller. Each frame, Update writes the counters and
 * MainGameController.totalMoneyMade into the labels. Once customeruianimation has set starter and
 * startcheckingstars, Update also shrinks one bar through cutterui and grows the star bar through
 * starschecking. The pause, restart and menu methods drive Time.timeScale and scene loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[Serializable]
public class gameplayui : MonoBehaviour
{
	public GameObject goalcanvas;
	
	public GameObject gamecontroller;
	
	/// <summary>
	/// Static, so every instance and any other class share one count; Update raises it back to 0
	/// whenever it goes negative.
	/// </summary>
	public static int customercount;
	
	public AudioClip mAudioClip;
	
	public AudioSource mAudioSource;
	
	public Text goaltext;
	
	/// <summary>
	/// Target earnings for the level, chosen by setGoalText; it always equals fourthstarprice for
	/// the same level.
	/// </summary>
	public int objectivecurrency;
	
	/// <summary>
	/// Bar shrunk by cutterui. It is a separate field from whiteLine, which starschecking grows.
	/// </summary>
	public Image whiteline;
	
	/// <summary>
	/// Amount cut from whiteline per call; per level it is about 1/customercount, e.g. level 1
	/// gives 0.125 = 1/8 with 8 customers and level 3 gives 0.1 = 1/10 with 10.
	/// </summary>
	public float cutter;
	
	/// <summary>
	/// Target x scale for cutterui, computed once in customeruianimation as the current whiteline
	/// scale minus cutter.
	/// </summary>
	public float remaininglength;
	
	/// <summary>
	/// While true, Update calls cutterui each frame; cutterui clears it once the bar lands on
	/// remaininglength.
	/// </summary>
	public bool starter;
	
	/// <summary>
	/// Star thresholds are compared to MainGameController.totalMoneyMade and sit at quarters of the
	/// goal, e.g. level 1 uses 30, 60, 90 and 120 against a goal of 120.
	/// </summary>
	public int firststarprice;
	
	public int secondstarprice;
	
	public int thirdstarprice;
	
	public int fourthstarprice;
	
	/// <summary>
	/// Once set by customeruianimation it is never cleared here, so starschecking runs every frame
	/// from then on.
	/// </summary>
	public bool startcheckingstars;
	
	public Image firstStar;
	
	public Image secondStar;
	
	public Image thirdStar;
	
	public Image fourthStar;
	
	public Image whiteLine;
	
	public bool growToFirstStar = true;
	
	public bool growToSecondStar = true;
	
	public bool growToThirdStar = true;
	
	public bool growToFourthStar = true;
	
	public GameObject fireworks;
	
	public GameObject levelendCanvas;
	
	public GameObject pausecanvas;
	
	public AudioClip coindestroysound;
	
	public AudioClip platecreationsound;
	
	public AudioClip chipscreationbuttonclicksound;
	
	public AudioClip chipscreationsound;
	
	public AudioClip colacreationsound;
	
	public AudioClip customerangrysound;
	
	/// <summary>
	/// Running totals added to by the three methods below and shown in Update; nothing in this
	/// class resets them.
	/// </summary>
	public int tipcollection;
	
	public int customersserved;
	
	public int customerslost;
	
	public Text customertext;
	
	public Text coinstext;
	
	public Text earnings;
	
	public Text tips;
	
	public Text cstserved;
	
	public Text cstlost;
	
	public virtual void Start()
	{
		// Takes the AudioSource on this same GameObject; every sound method below plays through
		// it.
		mAudioSource = (AudioSource)GetComponent(typeof(AudioSource));
		mAudioSource.PlayOneShot(mAudioClip);
		// The customer count and unlocks are set before the goal canvas shows. GetComponent also
		// works while the game controller object is still inactive.
		customerdeterminer();
		goalcanvas.SetActive(true);
		setGoalText();
		// The controller is only activated after this delay, so gameplay stays off while the goal
		// is on screen.
		StartCoroutine(endGoalCanvas());
	}
	
	public virtual void nextLevel()
	{
		leveldeterminerui.currentLevel++;
		// GetInt gives 0 when "X" has never been saved, so the first completed level is always
		// written. The key only ever grows.
		if (PlayerPrefs.GetInt("X") < leveldeterminerui.currentLevel)
		{
			PlayerPrefs.SetInt("X", leveldeterminerui.currentLevel);
		}
		// Caps the level used for the next load at 12, the highest level the switches in this
		// class handle.
		if (leveldeterminerui.currentLevel > 12)
		{
			leveldeterminerui.currentLevel = 12;
		}
		// Both level changes go through the "loading" scene, which is left to read currentLevel.
		Application.LoadLevel("loading");
	}
	
	public virtual void previousLevel()
	{
		leveldeterminerui.currentLevel--;
		Application.LoadLevel("loading");
	}
	
	/// <summary>
	/// Run from Start. WaitForSeconds uses scaled time, so a pause during the goal screen delays
	/// activation.
	/// </summary>
	public virtual IEnumerator endGoalCanvas()
	{
		yield return new WaitForSeconds(4);
		goalcanvas.SetActive(false);
		gamecontroller.SetActive(true);
	}
	
	/// <summary>
	/// Only sets the goal for levels 1 to 12; any other level leaves objectivecurrency and goaltext
	/// unchanged.
	/// </summary>
	public virtual void setGoalText()
	{
		int level = leveldeterminerui.currentLevel;
		if (level == 1)
		{
			objectivecurrency = 120;
			goaltext.text = objectivecurrency.ToString();
		}
		else if (level == 2)
		{
			objectivecurrency = 140;
			goaltext.text = objectivecurrency.ToString();
		}
		else if (level == 3)
		{
			objectivecurrency = 160;
			goaltext.text = objectivecurrency.ToString();
		}
		else if (level == 4)
		{
			objectivecurrency = 180;
			goaltext.text = objectivecurrency.ToString();
		}
		else if (level == 5)
		{
			objectivecurrency = 180;
			goaltext.text = objectivecurrency.ToString();
		}
		else if (level == 6)
		{
			objectivecurrency = 180;
			goaltext.text = objectivecurrency.ToString();
		}
		else if (level == 7)
		{
			objectivecurrency = 200;
			goaltext.text = objectivecurrency.ToString();
		}
		else if (level == 8)
		{
			objectivecurrency = 200;
			goaltext.text = objectivecurrency.ToString();
		}
		else if (level == 9)
		{
			objectivecurrency = 220;
			goaltext.text = objectivecurrency.ToString();
		}
		else if (level == 10)
		{
			objectivecurrency = 220;
			goaltext.text = objectivecurrency.ToString();
		}
		else if (level == 11)
		{
			objectivecurrency = 240;
			goaltext.text = objectivecurrency.ToString();
		}
		else if (level == 12)
		{
			objectivecurrency = 240;
			goaltext.text = objectivecurrency.ToString();
		}
	}
	
	/// <summary>
	/// Each level turns on everything the level before it did, plus more: ketchup from level 3, the
	/// chips container from 4, prod1 through prod6 one per level from 5 to 10, mustard at 11 and
	/// green chilli at 12. Levels 1 and 2 only set the count.
	/// </summary>
	public virtual void customerdeterminer()
	{
		int level = leveldeterminerui.currentLevel;
		if (level == 1)
		{
			customercount = 8;
		}
		else if (level == 2)
		{
			customercount = 9;
		}
		else if (level == 3)
		{
			// Customer count is the level number plus 7 for every level from 1 to 12.
			customercount = 10;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).showKetchup();
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).ketchuplockimage.enabled = false;
		}
		else if (level == 4)
		{
			customercount = 11;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).showKetchup();
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).ketchuplockimage.enabled = false;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).chipscontainer.gameObject.SetActive(true);
		}
		else if (level == 5)
		{
			customercount = 12;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).showKetchup();
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).ketchuplockimage.enabled = false;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).chipscontainer.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod1.gameObject.SetActive(true);
		}
		else if (level == 6)
		{
			customercount = 13;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).showKetchup();
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).ketchuplockimage.enabled = false;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).chipscontainer.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod1.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod2.gameObject.SetActive(true);
		}
		else if (level == 7)
		{
			customercount = 14;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).showKetchup();
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).ketchuplockimage.enabled = false;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).chipscontainer.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod1.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod2.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod3.gameObject.SetActive(true);
		}
		else if (level == 8)
		{
			customercount = 15;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).showKetchup();
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).ketchuplockimage.enabled = false;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).chipscontainer.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod1.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod2.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod3.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod4.gameObject.SetActive(true);
		}
		else if (level == 9)
		{
			customercount = 16;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).showKetchup();
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).ketchuplockimage.enabled = false;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).chipscontainer.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod1.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod2.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod3.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod4.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod5.gameObject.SetActive(true);
		}
		else if (level == 10)
		{
			customercount = 17;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).showKetchup();
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).ketchuplockimage.enabled = false;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).chipscontainer.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod1.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod2.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod3.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod4.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod5.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod6.gameObject.SetActive(true);
		}
		else if (level == 11)
		{
			customercount = 18;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).showKetchup();
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).ketchuplockimage.enabled = false;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).chipscontainer.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod1.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod2.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod3.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod4.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod5.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod6.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).showMustard();
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).mustardlockimage.enabled = false;
		}
		else if (level == 12)
		{
			customercount = 19;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).showKetchup();
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).ketchuplockimage.enabled = false;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).chipscontainer.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod1.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod2.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod3.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod4.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod5.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).prod6.gameObject.SetActive(true);
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).showMustard();
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).mustardlockimage.enabled = false;
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).showGreenChilli();
			((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).greenchillilockimage.enabled = false;
		}
	}
	
	/// <summary>
	/// Arms both per-frame animations in Update by setting starter and startcheckingstars. For
	/// levels outside 1 to 12 it sets nothing, so neither one starts.
	/// </summary>
	public virtual void customeruianimation()
	{
		int level = leveldeterminerui.currentLevel;
		if (level == 1)
		{
			cutter = 0.125f;
			// Taken from the bar's scale at call time, so each call aims one cutter lower than
			// wherever the bar then is.
			remaininglength = whiteline.transform.localScale.x - cutter;
			starter = true;
			firststarprice = 30;
			secondstarprice = 60;
			thirdstarprice = 90;
			fourthstarprice = 120;
			startcheckingstars = true;
		}
		else if (level == 2)
		{
			cutter = 0.11f;
			remaininglength = whiteline.transform.localScale.x - cutter;
			starter = true;
			firststarprice = 35;
			secondstarprice = 70;
			thirdstarprice = 105;
			fourthstarprice = 140;
			startcheckingstars = true;
		}
		else if (level == 3)
		{
			cutter = 0.1f;
			remaininglength = whiteline.transform.localScale.x - cutter;
			starter = true;
			firststarprice = 40;
			secondstarprice = 80;
			thirdstarprice = 120;
			fourthstarprice = 160;
			startcheckingstars = true;
		}
		else if (level == 4)
		{
			cutter = 0.09f;
			remaininglength = whiteline.transform.localScale.x - cutter;
			starter = true;
			firststarprice = 45;
			secondstarprice = 90;
			thirdstarprice = 135;
			fourthstarprice = 180;
			startcheckingstars = true;
		}
		else if (level == 5)
		{
			cutter = 0.083f;
			remaininglength = whiteline.transform.localScale.x - cutter;
			starter = true;
			firststarprice = 45;
			secondstarprice = 90;
			thirdstarprice = 135;
			fourthstarprice = 180;
			startcheckingstars = true;
		}
		else if (level == 6)
		{
			cutter = 0.077f;
			remaininglength = whiteline.transform.localScale.x - cutter;
			starter = true;
			firststarprice = 45;
			secondstarprice = 90;
			thirdstarprice = 135;
			fourthstarprice = 180;
			startcheckingstars = true;
		}
		else if (level == 7)
		{
			cutter = 0.07f;
			remaininglength = whiteline.transform.localScale.x - cutter;
			starter = true;
			firststarprice = 50;
			secondstarprice = 100;
			thirdstarprice = 150;
			fourthstarprice = 200;
			startcheckingstars = true;
		}
		else if (level == 8)
		{
			cutter = 0.067f;
			remaininglength = whiteline.transform.localScale.x - cutter;
			starter = true;
			firststarprice = 50;
			secondstarprice = 100;
			thirdstarprice = 150;
			fourthstarprice = 200;
			startcheckingstars = true;
		}
		else if (level == 9)
		{
			cutter = 0.0625f;
			remaininglength = whiteline.transform.localScale.x - cutter;
			starter = true;
			firststarprice = 55;
			secondstarprice = 110;
			thirdstarprice = 165;
			fourthstarprice = 220;
			startcheckingstars = true;
		}
		else if (level == 10)
		{
			cutter = 0.059f;
			remaininglength = whiteline.transform.localScale.x - cutter;
			starter = true;
			firststarprice = 55;
			secondstarprice = 110;
			thirdstarprice = 165;
			fourthstarprice = 220;
			startcheckingstars = true;
		}
		else if (level == 11)
		{
			cutter = 0.055f;
			remaininglength = whiteline.transform.localScale.x - cutter;
			starter = true;
			firststarprice = 60;
			secondstarprice = 120;
			thirdstarprice = 180;
			fourthstarprice = 240;
			startcheckingstars = true;
		}
		else if (level == 12)
		{
			cutter = 0.052f;
			remaininglength = whiteline.transform.localScale.x - cutter;
			starter = true;
			firststarprice = 60;
			secondstarprice = 120;
			thirdstarprice = 180;
			fourthstarprice = 240;
			startcheckingstars = true;
		}
	}
	
	/// <summary>
	/// Lerp with t = 1 returns target, so the loop runs once and snaps the scale straight to target
	/// with no animation over frames.
	/// </summary>
	public virtual void cutterui(float target)
	{
		// When the scale is already at or below target, the loop is skipped and starter keeps its
		// value.
		while (whiteline.transform.localScale.x > target)
		{
			float value = Mathf.Lerp(whiteline.transform.localScale.x, target, 1);
			Vector3 vector = whiteline.transform.localScale;
			vector.x = value;
			whiteline.transform.localScale = vector;
			// Exact float equality; clearing starter stops Update from calling this again until
			// customeruianimation sets it once more.
			if (whiteline.transform.localScale.x == target)
			{
				starter = false;
			}
		}
	}
	
	public virtual void starschecking()
	{
		// The growTo flags start true; reaching the next star clears the flag of the one before it,
		// so only the highest star reached keeps pushing the bar.
		float velocity = 0;
		// Prices can be reached in the same frame, so when money jumps past several thresholds at
		// once, more than one of these blocks runs in that frame.
		if (MainGameController.totalMoneyMade >= firststarprice && growToFirstStar)
		{
			firstStar.gameObject.SetActive(true);
			// velocity is passed by ref and changed by each SmoothDamp, so later blocks in the
			// same frame start from the value the earlier call left. If this block is skipped,
			// they start from 0.
			velocity = 3f;
			// Growth per frame scales with Time.deltaTime, so while paused at timeScale 0 the bar
			// does not move.
			float value = whiteLine.transform.localScale.x + (Mathf.SmoothDamp(0, 0.31f, ref velocity, 1) * Time.deltaTime * 8);
			Vector3 scale1 = whiteLine.transform.localScale;
			scale1.x = value;
			whiteLine.transform.localScale = scale1;
			// Clamps at 0.31. The block keeps running each frame until the second star clears
			// growToFirstStar, and it is held there by this clamp.
			if (!(whiteLine.transform.localScale.x < 0.31f))
			{
				Vector3 scale2 = whiteLine.transform.localScale;
				scale2.x = 0.31f;
				whiteLine.transform.localScale = scale2;
			}
		}
		// Caps rise in steps of 0.31, 0.52, 0.73 and 1, and the multipliers drop from 8 to 3, 2
		// and 1, so each later segment fills more slowly.
		if (MainGameController.totalMoneyMade >= secondstarprice && growToSecondStar)
		{
			secondStar.gameObject.SetActive(true);
			growToFirstStar = false;
			float value1 = whiteLine.transform.localScale.x + (Mathf.SmoothDamp(0.31f, 0.52f, ref velocity, 1) * Time.deltaTime * 3);
			Vector3 scale3 = whiteLine.transform.localScale;
			scale3.x = value1;
			whiteLine.transform.localScale = scale3;
			if (!(whiteLine.transform.localScale.x < 0.52f))
			{
				Vector3 scale4 = whiteLine.transform.localScale;
				scale4.x = 0.52f;
				whiteLine.transform.localScale = scale4;
			}
		}
		if (MainGameController.totalMoneyMade >= thirdstarprice && growToThirdStar)
		{
			thirdStar.gameObject.SetActive(true);
			growToSecondStar = false;
			float value2 = whiteLine.transform.localScale.x + (Mathf.SmoothDamp(0.52f, 0.73f, ref velocity, 1) * Time.deltaTime * 2);
			Vector3 scale5 = whiteLine.transform.localScale;
			scale5.x = value2;
			whiteLine.transform.localScale = scale5;
			if (!(whiteLine.transform.localScale.x < 0.73f))
			{
				Vector3 scale6 = whiteLine.transform.localScale;
				scale6.x = 0.73f;
				whiteLine.transform.localScale = scale6;
			}
		}
		if (MainGameController.totalMoneyMade >= fourthstarprice && growToFourthStar)
		{
			fourthStar.gameObject.SetActive(true);
			growToThirdStar = false;
			// growToFourthStar is never cleared, so this keeps running each frame, held at 1 by the
			// clamp.
			float value3 = whiteLine.transform.localScale.x + (Mathf.SmoothDamp(0.73f, 1, ref velocity, 1) * Time.deltaTime * 1);
			Vector3 scale7 = whiteLine.transform.localScale;
			scale7.x = value3;
			whiteLine.transform.localScale = scale7;
			if (!(whiteLine.transform.localScale.x < 1))
			{
				Vector3 scale8 = whiteLine.transform.localScale;
				scale8.x = 1;
				whiteLine.transform.localScale = scale8;
			}
		}
	}
	
	/// <summary>
	/// Neither end-game coroutine is started in this class; the delays of 2.5 and 4 seconds are in
	/// scaled time.
	/// </summary>
	public virtual IEnumerator endGameFireworks()
	{
		yield return new WaitForSeconds(2.5f);
		fireworks.gameObject.SetActive(true);
	}
	
	public virtual IEnumerator endGameCanvas()
	{
		yield return new WaitForSeconds(4);
		levelendCanvas.gameObject.SetActive(true);
	}
	
	public virtual void pauseGame()
	{
		pausecanvas.gameObject.SetActive(true);
		// Setting timeScale to 0 stops scaled timers and makes deltaTime 0. Update still runs, so
		// the labels keep refreshing.
		Time.timeScale = 0;
	}
	
	public virtual void resumeGame()
	{
		pausecanvas.gameObject.SetActive(false);
		Time.timeScale = 1;
	}
	
	public virtual void restartGame()
	{
		// timeScale carries across scene loads, so it is reset first; otherwise a restart from the
		// pause menu would load a frozen scene.
		Time.timeScale = 1;
		Application.LoadLevel("main");
	}
	
	public virtual void mainMenu()
	{
		Time.timeScale = 1;
		Application.LoadLevel("menu");
		// The ad object is found by name after the load call; if no object named "AdInitializer"
		// exists, Find returns null and this call throws.
		GameObject.Find("AdInitializer").SendMessage("ShowBackToMainMenuScreenAddNonStatic");
	}
	
	public virtual void coinDestroySound()
	{
		mAudioSource.PlayOneShot(coindestroysound);
	}
	
	public virtual void plateCreationSound()
	{
		mAudioSource.PlayOneShot(platecreationsound);
	}
	
	public virtual void chipsCreationButtonClickSound()
	{
		mAudioSource.PlayOneShot(chipscreationbuttonclicksound);
	}
	
	public virtual void chipsCreationSound()
	{
		mAudioSource.PlayOneShot(chipscreationsound);
	}
	
	public virtual void colaCreationSound()
	{
		((AudioSource)GameObject.FindGameObjectWithTag("GameController").GetComponent(typeof(AudioSource))).enabled = false;
		mAudioSource.PlayOneShot(colacreationsound);
	}
	
	public virtual void customerAngrySound()
	{
		mAudioSource.PlayOneShot(customerangrysound);
	}
	
	/// <summary>
	/// Plain additions with no bounds, so negative arguments lower the totals.
	/// </summary>
	public virtual void tipCollection(int amount)
	{
		tipcollection = tipcollection + amount;
	}
	
	public virtual void customersServed(int count)
	{
		customersserved = customersserved + count;
	}
	
	public virtual void customersLost(int count)
	{
		customerslost = customerslost + count;
	}
	
	public virtual void Update()
	{
		// Labels are refreshed every frame, whatever changed. Coins and earnings both show
		// totalMoneyMade.
		customertext.text = customercount.ToString();
		coinstext.text = MainGameController.totalMoneyMade.ToString();
		earnings.text = MainGameController.totalMoneyMade.ToString();
		tips.text = tipcollection.ToString();
		cstserved.text = customersserved.ToString();
		cstlost.text = customerslost.ToString();
		// Called from here each frame, so cutterui's snap happens on the first frame after
		// customeruianimation arms it.
		if (starter)
		{
			cutterui(remaininglength);
		}
		if (startcheckingstars)
		{
			starschecking();
		}
		// Restores the controller reference by tag if it is lost. The inspector value is used
		// while it is set.
		if (gamecontroller == null)
		{
			gamecontroller = GameObject.FindGameObjectWithTag("GameController");
		}
		// The clamp runs after customertext is written, so a negative count shows for one frame
		// before it reads 0.
		if (customercount < 0)
		{
			customercount = 0;
		}
	}
	
	public virtual void Main()
	{
	}
}
