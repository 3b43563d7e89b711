/// <summary>
/// What the Facebook share posts: the link and its description.
/// </summary>
public static class Facebook {
	public static string LinkURL = "";
	public static string Description = "";
}
