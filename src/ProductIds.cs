/*
 * Store product tables read by PurchaseOperations.grant. VALUES maps each id to the amount one
 * unit gives. PACKS_VALUES maps pack ids to their cherries, melons and turbos. PRODUCTS_PRICE
 * starts empty.
 */
using System.Collections;

/// <summary>
/// Store products: amounts, pack contents and the prices the store gives.
/// </summary>
public static class ProductIds
{
	/// <summary>
	/// Amounts per unit, multiplied by the quantity bought; the scratch-card entry counts cards.
	/// </summary>
	public static Hashtable VALUES = new Hashtable
	{
		{"cherries1", 1000}, {"cherries2", 5000}, {"cherries3", 12000}, {"cherries4", 30000},
		{"melons1", 10}, {"melons2", 25}, {"melons3", 60}, {"melons4", 150},
		{ScratchData.CARDS_1, 5}
	};

	public static Hashtable PACKS_VALUES = new Hashtable
	{
		{"pack1", new Hashtable{{"cherries", 2000}, {"melons", 10}, {"turbos", 5}}},
		{"pack2", new Hashtable{{"cherries", 6000}, {"melons", 30}, {"turbos", 15}}},
		{"pack3", new Hashtable{{"cherries", 15000}, {"melons", 80}, {"turbos", 40}}}
	};

	public static Hashtable PRODUCTS_PRICE = new Hashtable();
}
