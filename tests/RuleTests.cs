/*
 * Tests game rules: ranking class bands, remaining-time rounding and clamping, block calls after a
 * crash, and loading with no stored save. Each test starts the game through Play and checks the
 * Host it returns.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void RankingClass_BandEdges()
	{
		Host host = Play.Launch();
		// Zero and negative scores both map to the lowest class; 509 and 510 fall on either side
		// of a band edge.
		Assert.Equal(App.UI.GetGameMessage(Message.Game_msg.CLASS_000), host.Game.getRankingClass(0));
		Assert.Equal(App.UI.GetGameMessage(Message.Game_msg.CLASS_000), host.Game.getRankingClass(-5));
		Assert.Equal(App.UI.GetGameMessage(Message.Game_msg.CLASS_027), host.Game.getRankingClass(423));
		Assert.Equal(App.UI.GetGameMessage(Message.Game_msg.CLASS_028), host.Game.getRankingClass(509));
		Assert.Equal(App.UI.GetGameMessage(Message.Game_msg.CLASS_029), host.Game.getRankingClass(510));
	}

	/// <summary>
	/// Writes the private Elapsed_time field, then invokes the private getLeastTime by reflection
	/// and unboxes its float.
	/// </summary>
	private static float LeastTime(gameBase game, float elapsed)
	{
		typeof(gameBase).GetField("Elapsed_time", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(game, elapsed);
		return (float)typeof(gameBase).GetMethod("getLeastTime", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(game, null);
	}

	[Fact]
	public void LeastTime_RoundsToHundredthsBelowTenAndTenthsAboveAndClamps()
	{
		Host host = Play.Launch();
		// 60 − 50.124 = 9.876, shown as 9.88; 60 − 47.66 = 12.34, shown as 12.3.
		Assert.Equal(9.88f, LeastTime(host.Game, 50.124f), 4);
		Assert.Equal(12.3f, LeastTime(host.Game, 47.66f), 4);
		Assert.Equal(60f, LeastTime(host.Game, -3f));
		Assert.Equal(0f, LeastTime(host.Game, 61f));
	}

	[Fact]
	public void Blocks_MoveAndStopSafelyAfterTheyCrashed()
	{
		Host host = Play.Playing();
		MapChips chips = host.Game.getMapChips_ObjTransform().GetComponent<MapChips>();
		chips.CrashBlocks();
		// Three blasts appear in the output after 0.2 seconds.
		Assert.Contains("bomb_BlockBlast3 x3", host.Run("wait 0.2"));
		chips.MoveBlocks();
		chips.StopBlocks();
		Assert.Null(host.Block("Block_"));
	}

	[Fact]
	public void SaveLoad_WithNothingStoredKeepsTheDefaults()
	{
		Play.Launch();
		CustomSaveData.SaveField defaults = CustomSaveData.save_field;
		Assert.Null(SaveData.Load<CustomSaveData.SaveField>());
		CustomSaveData.Load();
		// Loading with nothing stored keeps the same defaults object.
		Assert.Same(defaults, CustomSaveData.save_field);
	}
}
