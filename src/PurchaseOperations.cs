/*
 * Buys through StoreBilling. Only a paid result leads to grant, which adds the product to the
 * saved state, and then to the caller's callback.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Buys through the store billing; grants the product when paid.
/// </summary>
public class PurchaseOperations : MonoBehaviour
{
	public static PurchaseOperations instance;

	[HideInInspector] public Camera hudCam;

	void Awake()
	{
		if (instance)
		{
			print("Only one instance of the PurchaseOperations script in a scene is allowed");
			return;
		}
		instance = this;
	}

	public void buyProduct(string id, int quantity, string callback, GameObject target)
	{
		// When not paid, nothing is granted and no callback is sent.
		StoreBilling.purchase(id, quantity, paid =>
		{
			if (!paid) return;

			grant(id, quantity);

			if (!string.IsNullOrEmpty(callback) && target)
				target.SendMessage(callback);
		});
	}

	private void grant(string id, int quantity)
	{
		// Null for any id that is not a pack.
		Hashtable pack = (Hashtable)ProductIds.PACKS_VALUES[id];

		// Removing ads is checked first and grants nothing else.
		if (id == "removeAds")
		{
			Configuration.adsRemoved(true);
		}
		else if (pack != null)
		{
			// Each pack figure is multiplied by the quantity; pack2 bought twice adds 12000
			// cherries, 60 melons and 30 lightnings.
			Configuration.cherries(Configuration.cherries() + (int)pack["cherries"] * quantity);
			Configuration.melons(Configuration.melons() + (int)pack["melons"] * quantity);
			Configuration.lightnings(Configuration.lightnings() + (int)pack["turbos"] * quantity);
		}
		else if (ProductIds.VALUES.ContainsKey(id))
		{
			int amount = (int)ProductIds.VALUES[id] * quantity;

			// The id prefix picks the currency. Any other VALUES id adds paid scratch cards. An id
			// found nowhere grants nothing, but the callback is still sent.
			if (id.StartsWith("cherries"))
				Configuration.cherries(Configuration.cherries() + amount);
			else if (id.StartsWith("melons"))
				Configuration.melons(Configuration.melons() + amount);
			else
			{
				string cardType = ScratchData.CARD_TYPE_NAME[CARD_TYPE.PAID];
				Configuration.scratchCards(cardType, Configuration.scratchCards(cardType) + amount);
			}
		}
	}
}
