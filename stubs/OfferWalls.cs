// Stands in for the two offer-wall ad services (bee7, tapjoy): each records that its wall was shown.
public static class Bee7OfferWall
{
	public static int shown;
	public static void show() { shown++; }
	public static void reset() { shown = 0; }
}

public static class TapjoyOfferWall
{
	public static int shown;
	public static void show() { shown++; }
	public static void reset() { shown = 0; }
}
