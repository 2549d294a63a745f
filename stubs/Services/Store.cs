// Stand-in for the billing plug-in (not rebuilt): there is no store here, so a purchase answers
// unpaid and a restore finds nothing, unless a test marked the product paid with MarkPaid. Each
// purchase asked for is logged as "Store: purchase ID".
using System.Collections.Generic;

public static class Store
{
	static Store() { UnityEngine.Host.Resetting += Reset; }

	static readonly List<string> s_paid = new List<string>();

	public static bool Purchase(string productId)
	{
		UnityEngine.Debug.Log("Store: purchase " + productId);
		return s_paid.Contains(productId);
	}

	public static List<string> Restore() => new List<string>(s_paid);

	public static void MarkPaid(string productId)
	{
		if (!s_paid.Contains(productId)) s_paid.Add(productId);
	}

	public static void Reset() => s_paid.Clear();
}
