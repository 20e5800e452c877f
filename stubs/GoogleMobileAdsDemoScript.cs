// Stand-in for the ads and analytics script: it shows no ad and sends nothing; it writes to the log
// what it would send or show.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static GoogleMobileAdsDemoScript Instance;

	void Awake()
	{
		Instance = this;
	}

	public void LogEvent(string category, string action, string label, long value)
	{
		Debug.Log("Analytics: " + category + ", " + action + ", " + label + ", " + value);
	}

	public void ShowBanner()
	{
		Debug.Log("Ads: banner not shown");
	}

	public void Show_I()
	{
		Debug.Log("Ads: interstitial not shown");
	}
}
