/*
 * Runs the bomb and missile shop panel. Each buy button logs a click event, plays the button sound
 * and starts an in-app purchase for a fixed product ID. Back closes the panel after its exit
 * animation.
 */
using UnityEngine;
using System.Collections;

public class bombPurchasePanel : MonoBehaviour {

	void Start () {
	
	}

	public void OnBackClick()
	{
		UIManagerSplash.Instance.btSoundPlay ();
		// Plays the "ChallengeOut" clip on the shop's own Animation. The coroutine of the same
		// name is started by string and waits on that clip.
		UIManagerSplash.Instance.bombShopAnimation.Play ("ChallengeOut");
		StartCoroutine ("ChallengeOut");
	}

	public void On50BombClick()
	{
		GoogleMobileAdsDemoScript.Instance.LogEvent ("Clicked", "Button Clicked", "50Bomb_Button_Click", 1);
		UIManagerSplash.Instance.btSoundPlay ();
		//iAP Code

		GameBillingManagerExample.purchase("com.zenvono.carandcopsgetfiftybomb");


		
	}

	public void On50MissileClick()
	{
		GoogleMobileAdsDemoScript.Instance.LogEvent ("Clicked", "Button Clicked", "50Missile_Button_Click", 1);
		UIManagerSplash.Instance.btSoundPlay ();
		//iAP Code

		GameBillingManagerExample.purchase("com.zenvono.carandcopsgetfiftymissile");


	
	}

	public void On125BombClick()
	{
		GoogleMobileAdsDemoScript.Instance.LogEvent ("Clicked", "Button Clicked", "125Bomb_Button_Click", 1);
		UIManagerSplash.Instance.btSoundPlay ();

		GameBillingManagerExample.purchase ("com.zenvono.carandcopsgethundredbomb");

	
	}

	public void On125MissileClick()
	{
		GoogleMobileAdsDemoScript.Instance.LogEvent ("Clicked", "Button Clicked", "125Missile_Button_Click", 1);
		UIManagerSplash.Instance.btSoundPlay ();
		//iAP Code

		GameBillingManagerExample.purchase("com.zenvono.carandcopsgethundredmissile");
	
	
	}

	private IEnumerator ChallengeOut()
	{
		yield return new WaitWhile (() => UIManagerSplash.Instance.bombShopAnimation.IsPlaying ("ChallengeOut"));
		// Only the shop panel is hidden here; no other panel is activated.
		UIManagerSplash.Instance.bombShopPanel.gameObject.SetActive (false);
	}





}
