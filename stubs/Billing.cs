// Stand-in for Google Play in-app billing, which is not here: a purchase answers unpaid. Only a
// test's own call may set paid.
using UnityEngine;

public static class Billing
{
	internal static bool paid;

	public static bool Purchase (string productId)
	{
		Debug.Log ("billing: " + productId + (paid ? " paid" : " unpaid"));
		return paid;
	}
}
