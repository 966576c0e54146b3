/// <summary>
/// String constants naming the goal actions that GoalsData lists and Configuration stores as
/// completed.
/// </summary>
public static class Actions
{
	public const string DISTANCE_50M = "distance50m";
	public const string DISTANCE_100M = "distance100m";
	public const string LIKE_PAGE = "likePage";
	public const string LIKE_PAGE_TAPJOY = "likePageTapjoy";
}
