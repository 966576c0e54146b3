// Stands in for the app store's billing service (own small API): answers unpaid unless a test's own call makes it pay.
using System;
using System.Collections.Generic;

public static class StoreBilling
{
	public record Request(string productId, int quantity, bool paid);

	public static readonly List<Request> requests = new List<Request>();
	static bool paid;

	public static void answerPaid(bool value) { paid = value; }

	public static void purchase(string productId, int quantity, Action<bool> done)
	{
		requests.Add(new Request(productId, quantity, paid));
		done?.Invoke(paid);
	}

	public static void reset() { paid = false; requests.Clear(); }
}
