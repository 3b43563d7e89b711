// Stand-in for the phone's native plug-in (a device and its services: analytics and the store's
// review prompt): prints what it would send and keeps it.
using System;
using System.Collections.Generic;

public static class Native
{
	public static readonly List<string> PageViews = new List<string>();
	public static int ReviewPrompts;

	public static void TrackPageView(string path)
	{
		PageViews.Add(path);
		Console.WriteLine("[analytics] page view " + path);
	}

	public static void goReview()
	{
		ReviewPrompts++;
		Console.WriteLine("[store] review prompt");
	}
}
