// Stand-in for UM_InAppPurchaseManager, UM_PurchaseResult and UM_RestoreResult (Stan's Assets
// Ultimate Mobile in-app purchases; not rebuilt): a local store that answers every purchase unpaid.
// Only testMakeNextPurchasePay, a test's own call, makes the next purchase of one product pay. Paid
// products are kept in memory and are what Restore gives back. Results come through the static
// events at once and are printed.
using System;
using System.Collections.Generic;
using SA.Common.Pattern;

public class UM_PurchaseResult
{
	private readonly string productId;
	private readonly bool succeeded;

	public UM_PurchaseResult(string productId, bool succeeded)
	{
		this.productId = productId;
		this.succeeded = succeeded;
	}

	public string ProductId
	{
		get { return productId; }
	}

	public bool isSuccess
	{
		get { return succeeded; }
	}
}

public class UM_RestoreResult
{
	private readonly List<string> productIds;

	public UM_RestoreResult(List<string> productIds)
	{
		this.productIds = productIds;
	}

	/// <summary>The restored products; empty when there was nothing to restore.</summary>
	public List<string> ProductIds
	{
		get { return productIds; }
	}
}

public class UM_InAppPurchaseManager : Singleton<UM_InAppPurchaseManager>
{
	public static event Action<UM_PurchaseResult> OnPurchaseFinished = delegate { };
	public static event Action<UM_RestoreResult> OnRestoreFinished = delegate { };

	private static readonly HashSet<string> payingNext = new HashSet<string>();

	private readonly List<string> purchased = new List<string>();

	/// <summary>For tests only: the next purchase of this product is paid.</summary>
	public static void testMakeNextPurchasePay(string productId)
	{
		payingNext.Add(productId);
	}

	public void Purchase(string productId)
	{
		bool paid = productId != null && payingNext.Remove(productId);
		if (paid && !purchased.Contains(productId))
			purchased.Add(productId);
		Console.WriteLine("Store: purchase " + productId + " - " + (paid ? "paid" : "not paid"));
		OnPurchaseFinished(new UM_PurchaseResult(productId, paid));
	}

	public void Restore()
	{
		Console.WriteLine("Store: restore - " + (purchased.Count == 0 ? "nothing to restore" : string.Join(", ", purchased)));
		OnRestoreFinished(new UM_RestoreResult(new List<string>(purchased)));
	}

	public bool IsProductPurchased(string productId)
	{
		return purchased.Contains(productId);
	}
}
