using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the start's host as a player would.
public static class Play
{
	public static Host Launch(string folder = null)
	{
		CustomSaveData.save_field = new CustomSaveData.SaveField();
		return Host.Launch(folder ?? Directory.CreateTempSubdirectory().FullName);
	}

	public static void Until(this Host host, Func<bool> done)
	{
		for (int frame = 0; !done(); frame++)
		{
			Assert.True(frame < 30 * 120, "timed out");
			host.Frames(1);
		}
	}

	// Started, past the countdown, with the first shot ready.
	public static Host Playing(string folder = null)
	{
		Host host = Launch(folder);
		host.Run("start");
		host.Until(host.Game.getIsShotOK);
		return host;
	}

	// Shoots at once, while the line is clear, and waits for the next stage or the result.
	public static void ClearStage(this Host host)
	{
		int stage = host.Game.getNowStage();
		host.Run("shot");
		host.Until(() => App.UI.Result.IsOpen || (host.Game.getNowStage() > stage && host.Game.getIsShotOK()));
	}

	public static void AllClear(this Host host)
	{
		while (!App.UI.Result.IsOpen) host.ClearStage();
	}

	public static Transform Block(this Host host, string prefix)
	{
		foreach (Transform block in host.Game.getMapChips_ObjTransform())
			if (block.name.StartsWith(prefix)) return block;
		return null;
	}
}
