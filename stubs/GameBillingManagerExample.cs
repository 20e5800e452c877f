// Stand-in for the store billing manager: it answers unpaid. Every purchase is logged as not
// completed and nothing is granted.
using UnityEngine;

public static class GameBillingManagerExample
{
	public static void init()
	{
		Debug.Log("Billing: store stand-in ready, purchases answer unpaid");
	}

	public static void purchase(string productId)
	{
		Debug.Log("Billing: purchase of " + productId + " not completed");
	}
}
