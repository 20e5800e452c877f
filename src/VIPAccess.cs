/*
 * Runs a VIP access screen: one button logs a click event and starts a purchase through
 * GameBillingManagerExample by product ID, and another plays an exit animation, then returns to
 * the splash panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VIPAccess : MonoBehaviour
{
	void Start () {
		
	}

	public void OnBackClick() 
	{
		UIManagerSplash.Instance.btSoundPlay ();
		UIManagerSplash.Instance.vipAccessAnimation.Play ("VIPAccessOut");
		// Started by name, so this string must match the coroutine method VIPAccessOut.
		StartCoroutine ("VIPAccessOut");
	}

	public void OnVIPAccessClick() 
	{
	GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "VIPAccess_Button_Click", 1);
		UIManagerSplash.Instance.btSoundPlay ();
		GameBillingManagerExample.purchase ("com.zenvono.carandcopsunlockvipaccess");
	}

	private IEnumerator VIPAccessOut()
	{
		yield return new WaitWhile(() => UIManagerSplash.Instance.vipAccessAnimation.IsPlaying("VIPAccessOut"));
		UIManagerSplash.Instance.splashPanel.gameObject.SetActive (true);
		UIManagerSplash.Instance.vipAccessPanel.gameObject.SetActive (false);
		// Speed -1 and time at its length play SplashOUT backward from its last frame.
		UIManagerSplash.Instance.splashAnimation["SplashOUT"].speed = -1;
		UIManagerSplash.Instance.splashAnimation["SplashOUT"].time = UIManagerSplash.Instance.splashAnimation["SplashOUT"].length;
		UIManagerSplash.Instance.splashAnimation.Play ("SplashOUT");
	}
}
