// Stand-in for the Google Play billing plugin (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo, Prime31.Utils), a billing service: it answers unpaid, on a later frame. Only a
// test's own call may make a purchase succeed (testPaid) or mark a product owned (testOwned).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GoogleIAB
{
	/// <summary>
	/// For tests only: purchases succeed.
	/// </summary>
	public static bool testPaid;

	/// <summary>
	/// For tests only: the products that inventory queries find owned.
	/// </summary>
	public static List<string> testOwned = new List<string>();

	public static void init(string publicKey)
	{
		Debug.Log("Billing init");
	}

	public static void queryInventory(string[] skus)
	{
		Debug.Log("Billing queryInventory");
		GoogleIABManager.AnswerInventory(skus.Where(testOwned.Contains).Select(sku => new GooglePurchase { productId = sku }).ToList(), skus.Select(sku => new GoogleSkuInfo { productId = sku }).ToList());
	}

	public static void purchaseProduct(string sku, string developerPayload)
	{
		Debug.Log("Billing purchaseProduct " + sku);
		GoogleIABManager.AnswerPurchase(sku, testPaid);
	}
}

/// <summary>
/// Raises billing's answers from its own object, one frame after they were asked for.
/// </summary>
public class GoogleIABManager : MonoBehaviour
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;

	public static event Action<string, int> purchaseFailedEvent;

	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

	/// <summary>
	/// Queries here never fail.
	/// </summary>
	public static event Action<string> queryInventoryFailedEvent { add { } remove { } }

	private static GoogleIABManager instance;

	private List<KeyValuePair<int, Action>> answers = new List<KeyValuePair<int, Action>>();

	private static void Later(Action answer)
	{
		if (!instance)
		{
			GameObject gameObject = new GameObject("GoogleIABManager");
			DontDestroyOnLoad(gameObject);
			instance = gameObject.AddComponent<GoogleIABManager>();
		}
		instance.answers.Add(new KeyValuePair<int, Action>(Time.frameCount, answer));
	}

	internal static void AnswerPurchase(string sku, bool paid)
	{
		Later(delegate
		{
			Debug.Log((paid ? "purchaseSucceededEvent " : "purchaseFailedEvent: not paid ") + sku);
			if (paid && purchaseSucceededEvent != null)
			{
				purchaseSucceededEvent(new GooglePurchase { productId = sku });
			}
			if (!paid && purchaseFailedEvent != null)
			{
				purchaseFailedEvent("not paid", 1);
			}
		});
	}

	internal static void AnswerInventory(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		Later(delegate
		{
			if (queryInventorySucceededEvent != null)
			{
				queryInventorySucceededEvent(purchases, skus);
			}
		});
	}

	private void Update()
	{
		foreach (KeyValuePair<int, Action> answer in answers.ToArray())
		{
			if (answer.Key < Time.frameCount)
			{
				answers.Remove(answer);
				answer.Value();
			}
		}
	}
}

public class GooglePurchase
{
	public string productId;

	public override string ToString()
	{
		return "purchase " + productId;
	}
}

public class GoogleSkuInfo
{
	public string productId;

	public override string ToString()
	{
		return "sku " + productId;
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			IEnumerable items = obj as IEnumerable;
			Debug.Log(items == null ? obj : string.Join(", ", items.Cast<object>()));
		}
	}
}
