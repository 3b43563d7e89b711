/*
 * Plays the game through the host with commands such as start, shot, wait, pause and retry, then
 * checks the screens, clock text, stage number, sound, saved prefs and opened addresses. Each test
 * begins with Play.Launch or Play.Playing, which clear the save field and use a fresh temporary
 * prefs folder unless one is passed. A save outlives a run only where a test passes the same
 * folder to a second launch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	private static string Text(Message.Game_msg msg) { return App.UI.GetGameMessage(msg); }

	[Fact]
	public void Launch_ShowsTheTitleWithTheHudHidden()
	{
		Host host = Play.Launch();
		Assert.Same(App.UI.Title, App.UI.Top);
		Assert.False(host.Game.StatusPanel.enabled);
		Assert.False(host.Game.UIButton.GetComponent<BoxCollider>().enabled);
		// A shot from the title is refused, and the host's reply says it is not offered.
		Assert.Contains("not offered", host.Run("shot"));
	}

	[Fact]
	public void Start_CountsDownIgnoringShotsThenRunsTheClock()
	{
		Host host = Play.Launch();
		host.Run("start");
		// 1.2 s into the start the status panel is up but the countdown still runs, so a shot
		// plays no SHOT_0 sound.
		host.Run("wait 1.2");
		Assert.True(host.Game.StatusPanel.enabled);
		Assert.Contains("CountDown3", host.Describe());
		Assert.DoesNotContain("SHOT_0", host.Run("shot"));
		host.Until(host.Game.getIsShotOK);
		Assert.Equal("60.0", host.Game.TimeText.text);
		Assert.Equal("GAME_00", App.Sound.BGM[0].track);
		// Stage one holds three blocks, all moving; the first of 30 lights shows o and the other
		// 29 show dots.
		Assert.Contains("blocks 3 (3 moving)", host.Describe());
		Assert.Contains("lights o" + new string('.', 29), host.Describe());
		host.Run("wait 1");
		Assert.Equal("59.0", host.Game.TimeText.text);
	}

	[Fact]
	public void Hit_ClearsTheStageAndAFirstShotGivesASecondBack()
	{
		Host host = Play.Playing();
		// The clock starts at 60.0, so a hit after 2 s leaves 58.0. That holds through the 1.5 s
		// stage change, and the bonus then makes stage two open at 59.0.
		host.Run("wait 2");
		string shot = host.Run("shot");
		Assert.Contains("SHOT_01", shot);
		Assert.Contains("BonusBack", shot);
		Assert.Contains("gates open", host.Describe());
		host.Run("wait 1.5");
		Assert.Equal("58.0", host.Game.TimeText.text);
		Assert.Equal(14, UnityEngine.Object.FindObjectOfType<BridgeController>().transform.Cast<Transform>().Count());
		Assert.Contains("BonusEF2", host.Run("wait 0.2"));
		host.Until(host.Game.getIsShotOK);
		Assert.Equal(2, host.Game.getNowStage());
		Assert.Equal("59.0", host.Game.TimeText.text);
		Assert.Contains("lights xo.", host.Describe());
	}

	[Fact]
	public void Miss_StopsAtTheBlockAndALaterHitGivesNoBonus()
	{
		Host host = Play.Playing();
		host.ClearStage();
		host.Run("wait 1");
		// The block is found before the shot. The trail must stop at its local x, and the next
		// shot must be ready between 0.8 s and 0.9 s after the miss.
		Transform block = host.Block("Block_2_");
		Assert.Contains("SHOT_02", host.Run("shot"));
		Assert.Equal(block.localPosition.x, UnityEngine.Object.FindObjectOfType<TrailShot>().transform.localPosition.x);
		host.Run("wait 0.8");
		Assert.False(host.Game.getIsShotOK());
		host.Run("wait 0.1");
		Assert.True(host.Game.getIsShotOK());
		string time = host.Game.TimeText.text;
		Assert.Contains("SHOT_01", host.Run("shot"));
		// A hit after a miss brings no BonusBack, so stage three opens with the clock text taken
		// before the shot.
		Assert.DoesNotContain("BonusBack", host.Describe());
		host.Until(host.Game.getIsShotOK);
		Assert.Equal(3, host.Game.getNowStage());
		Assert.Equal(time, host.Game.TimeText.text);
	}

	[Fact]
	public void Clock_TurnsYellowAtTenRedAtFiveAndEndsTheGameAtZero()
	{
		Host host = Play.Playing();
		Dictionary<string, Color> seen = new Dictionary<string, Color>();
		// Records the clock tween's start colour for each clock text until getIsGameBasePause is
		// true. Each threshold is then checked by its text: red is 0.75 at 10.0, 0.8 from 9.9 to
		// 5.0, and 1.0 from 4.9.
		host.Until(() => { seen[host.Game.TimeText.text] = host.Game.TimeText.GetComponent<TweenColor>().from; return host.Game.getIsGameBasePause(); });
		Assert.Equal("0", host.Game.TimeText.text);
		Assert.Equal(0.75f, seen["10.0"].r);
		Assert.Equal(0.8f, seen["9.9"].r);
		Assert.Equal(0.8f, seen["5.0"].r);
		Assert.Equal(1.0f, seen["4.9"].r);
		Assert.False(host.Game.UIButton.GetComponent<BoxCollider>().enabled);
		Assert.Contains("GameOverBlasts", host.Run("wait 1.5"));
		Assert.Contains("human hidden", host.Describe());
		Assert.False(App.UI.GameOver.IsOpen);
		host.Run("wait 1.5");
		Assert.Same(App.UI.GameOver, App.UI.Top);
	}

	[Fact]
	public void Pause_HoldsClockAndBlocksUntilResume()
	{
		Host host = Play.Playing();
		host.Run("wait 0.5");
		host.Run("pause");
		Assert.Same(App.UI.PauseMenu, App.UI.Top);
		// The moving part is compared by exact Vector3 equality, so any movement during the pause
		// fails.
		Transform move = host.Block("Block_").GetComponent<BlockControll>().moveBlock.transform;
		Vector3 held = move.localPosition;
		host.Run("wait 2");
		Assert.Equal("59.5", host.Game.TimeText.text);
		Assert.Equal(held, move.localPosition);
		Assert.Contains("not offered", host.Run("shot"));
		Assert.Contains("not offered", host.Run("pause"));
		host.Run("resume");
		host.Run("wait 1");
		Assert.Equal("58.5", host.Game.TimeText.text);
	}

	[Fact]
	public void RetryAndTitle_FromThePauseMenuAndGameOver()
	{
		Host host = Play.Playing();
		host.ClearStage();
		Human old = UnityEngine.Object.FindObjectOfType<Human>();
		host.Run("pause");
		host.Run("retry");
		host.Run("wait 1");
		host.Until(host.Game.getIsShotOK);
		// Uses == because the destroyed Human keeps its reference, and only Object's operator
		// counts it as null.
		Assert.True(old == null);
		Assert.Equal(1, host.Game.getNowStage());
		Assert.Equal("60.0", host.Game.TimeText.text);
		host.Run("pause");
		host.Run("title");
		host.Run("wait 1");
		Assert.Same(App.UI.Title, App.UI.Top);
		Assert.False(host.Game.StatusPanel.enabled);
		Assert.Null(UnityEngine.Object.FindObjectOfType<Human>());

		// Here game over comes from the clock running out. Retry must restore 60.0 and show the
		// human again.
		host.Run("start");
		host.Until(() => App.UI.GameOver.IsOpen);
		host.Run("retry");
		host.Until(host.Game.getIsShotOK);
		Assert.Equal("60.0", host.Game.TimeText.text);
		Assert.DoesNotContain("human hidden", host.Describe());
		host.Until(() => App.UI.GameOver.IsOpen);
		host.Run("title");
		host.Run("wait 1");
		Assert.Same(App.UI.Title, App.UI.Top);
	}

	[Fact]
	public void Reset_MidGameStopsTheLastRunAndCountsDownAtStageOne()
	{
		Host host = Play.Playing();
		host.ClearStage();
		host.Run("shot");
		host.Run("wait 2");
		// Reset comes with a shot in flight on stage two. One second later it is stage one, not
		// ready, at 60.0, with one Stage_ child left.
		host.Game.ResetGame(true);
		host.Run("wait 1");
		Assert.Equal(1, host.Game.getNowStage());
		Assert.False(host.Game.getIsShotOK());
		Assert.Equal("60.0", host.Game.TimeText.text);
		Assert.Single(host.Game.getGameContainerObjTransform().Cast<Transform>(), t => t.name.StartsWith("Stage_"));
		host.Until(host.Game.getIsShotOK);
		Assert.Equal(1, host.Game.getNowStage());
		Assert.Equal("60.0", host.Game.TimeText.text);

		while (host.Game.getNowStage() < 30) host.ClearStage();
		host.Run("shot");
		host.Until(() => host.Game.getNowStage() > 30);
		// A reset after the last clear, before the result opens, must keep the result closed 3 s
		// later.
		host.Game.ResetGame(true);
		host.Run("wait 3");
		Assert.False(App.UI.Result.IsOpen);
		Assert.Equal(1, host.Game.getNowStage());
	}

	[Fact]
	public void AllClear_ShowsTheResultKeepsTheBestAndAsksForAReviewOnce()
	{
		string folder = System.IO.Directory.CreateTempSubdirectory().FullName;
		Host host = Play.Playing(folder);
		int prompts = Native.ReviewPrompts;
		while (host.Game.getNowStage() < 11) host.ClearStage();
		Assert.Equal(0.2f, UnityEngine.Object.FindObjectOfType<FloorControll>().BackGround.GetComponent<TweenColor>().from.b, 4);
		while (host.Game.getNowStage() < 30) host.ClearStage();
		host.Run("shot");
		host.Until(() => host.Game.getNowStage() > 30);
		Assert.Contains("AllClearRun", host.Run("wait 1"));
		Assert.Contains("fader", host.Describe());
		host.Until(() => App.UI.Result.IsOpen);
		int best = host.Game.GetNewRecord();
		Assert.Equal(prompts + 1, Native.ReviewPrompts);
		Assert.Equal(best, CustomSaveData.save_field.highScoreTime);
		// The best is kept in tenths of a second, so 423 would show as TIME 42.3 sec.
		Assert.Equal(new[] { Text(Message.Game_msg.RESULT_TITLE), "TIME " + (best / 10f).ToString("0.0") + " sec", host.Game.getRankingClass(best), "NEW RECORD!" }, App.UI.Result.Texts);
		Assert.Equal("GAME_01", App.Sound.BGM[0].track);

		// countdown takes a second off the shown time. After three countups it reads 60.0, the 600
		// that the shares and the relaunch expect, and no second review prompt appears.
		host.Run("countdown");
		Assert.Equal("TIME " + (best / 10f - 1).ToString("0.0") + " sec", App.UI.Result.Texts[1]);
		host.Run("countup");
		host.Run("countup");
		host.Run("countup");
		Assert.Equal("TIME 60.0 sec", App.UI.Result.Texts[1]);
		Assert.Equal(prompts + 1, Native.ReviewPrompts);

		foreach (string service in GameControllerBase.SHARE_SERVICES)
		{
			host.Run("share " + service);
			Assert.Contains(" 60.0" + Text(Message.Game_msg.RESULT_SNS_01_MSG) + host.Game.getRankingClass(600), Uri.UnescapeDataString(Application.lastURL));
		}
		host.Run("retry");
		host.Until(host.Game.getIsShotOK);
		Assert.Equal(1, host.Game.getNowStage());

		Play.Launch(folder);
		Assert.Equal(600, CustomSaveData.save_field.highScoreTime);
		Assert.True(CustomSaveData.save_field.reviewFlag);
	}

	[Fact]
	public void ResultTitle_GoesBackToTheTitle()
	{
		Host host = Play.Playing();
		host.AllClear();
		host.Run("title");
		host.Run("wait 1");
		Assert.Same(App.UI.Title, App.UI.Top);
		Assert.Null(App.Sound.BGM[0].track);
	}

	[Fact]
	public void Ranking_SendsTheKeptScoreUnderTheSavedName()
	{
		string folder = System.IO.Directory.CreateTempSubdirectory().FullName;
		Host host = Play.Launch(folder);
		// 423 is sent as 42.3 sec under bob. The Best line stays 0.0, so the local score time is
		// not the kept best.
		CustomSaveData.SetLocalScoreTime(423);
		host.Run("ranking bob");
		Assert.Same(App.UI.Ranking, App.UI.Top);
		Assert.Equal(new[] { "Best 0.0 sec", "1. bob  42.3 sec" }, App.UI.Ranking.Texts);
		host.Run("quit");
		Assert.Equal("/R/1", Native.PageViews.Last());

		// The reused folder keeps the name bob, so a plain ranking command sends 50.0 under it. A
		// started game then clears the local score within 0.6 s.
		host = Play.Launch(folder);
		CustomSaveData.SetLocalScoreTime(500);
		host.Run("ranking");
		Assert.Equal("1. bob  50.0 sec", App.UI.Ranking.Texts[1]);
		host.Run("close");
		host.Run("start");
		host.Run("wait 0.6");
		Assert.Equal(0, CustomSaveData.GetLocalScoreTime());
	}

	[Fact]
	public void Ranking_SendsNothingWithoutAScoreOrAName()
	{
		// A name without a score sends nothing, and in a fresh folder a score without a name sends
		// nothing either.
		Host host = Play.Launch();
		host.Run("ranking amy");
		Assert.Single(App.UI.Ranking.Texts);
		host.Run("close");
		host = Play.Launch();
		CustomSaveData.SetLocalScoreTime(423);
		host.Run("ranking");
		Assert.Single(App.UI.Ranking.Texts);
		Assert.False(App.Ranking.IsSendSuccess);
	}

	[Theory]
	[InlineData("twitter", "https://twitter.com/intent/tweet?text=")]
	[InlineData("line", "https://line.me/R/msg/text/?")]
	[InlineData("googleplus", "https://plus.google.com/share?text=")]
	[InlineData("facebook", "https://www.facebook.com/sharer/sharer.php?u=")]
	public void Share_FromTheTitleOpensTheServiceWithTheMessage(string service, string address)
	{
		Host host = Play.Launch();
		host.Run("share " + service);
		Assert.StartsWith(address, Application.lastURL);
		string text = Uri.UnescapeDataString(Application.lastURL);
		Assert.Contains(Text(Message.Game_msg.COMMON_SNS_MSG), text);
		Assert.Contains("details?id=" + Property.BundleIdentifier, text);
	}

	[Fact]
	public void Quit_SendsTheGameAndRankingPageViews()
	{
		Host host = Play.Launch();
		host.Run("quit");
		Assert.Equal(new[] { "/G/1", "/R/0" }, Native.PageViews.Skip(Native.PageViews.Count - 2));
	}

	[Fact]
	public void Sample_ShowsTheInfoAndItsButtonOpensTheAddress()
	{
		Host host = Play.Launch();
		// The address button is refused until the sample info is shown. After that it is the last
		// GUI item, and clicking it opens its address.
		Assert.Contains("not offered", host.Run("click http://itween.pixelplacement.com"));
		host.Run("sample");
		Assert.Contains("[http://itween.pixelplacement.com]", GUILayout.Items.Last());
		host.Run("click http://itween.pixelplacement.com");
		Assert.Equal("http://itween.pixelplacement.com", Application.lastURL);
	}

	[Fact]
	public void Human_RunsThroughAllSixFramesAndAimsOnGun04()
	{
		Host host = Play.Playing();
		host.Run("wait 0.5");
		UISprite sprite = UnityEngine.Object.FindObjectOfType<Human>().GetComponent<UISprite>();
		// Before the shot the sprite is gun04. Each change is then logged until the next shot is
		// ready, and the run must show all six frames in order and wrap to run01.
		Assert.Equal("gun04", sprite.spriteName);
		List<string> shown = new List<string>();
		host.Run("shot");
		host.Until(() => { if (shown.LastOrDefault() != sprite.spriteName) shown.Add(sprite.spriteName); return host.Game.getIsShotOK(); });
		string run = string.Join(" ", shown.SkipWhile(s => s != "run01"));
		Assert.StartsWith("run01 run02 run03 run04 run05 run06 run01", run);
	}
}
