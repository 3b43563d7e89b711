// Stand-in for the Unity engine's immediate-mode GUI: what one OnGUI pass draws is kept for the
// host to print, and a button reports the host's click on the next pass.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUILayout
	{
		// Host-side: the lines drawn in the last pass; a button shows as [caption].
		public static readonly List<string> Items = new List<string>();
		private static List<string> row;
		private static string click;

		// Host-side: the caption that the next pass clicks.
		public static void Click(string caption) { click = caption; }

		internal static void BeginPass() { Items.Clear(); }
		internal static void EndPass() { click = null; }

		private static void Add(string item)
		{
			if (row != null) row.Add(item);
			else Items.Add(item);
		}

		public static void Label(string text) { Add(text); }

		public static bool Button(string text)
		{
			Add("[" + text + "]");
			return text == click;
		}

		public static void BeginHorizontal() { row = new List<string>(); }

		public static void EndHorizontal()
		{
			Items.Add(string.Join("  ", row));
			row = null;
		}
	}
}
