/*
 * Builds every screen in Awake around one shared OpenScreens list, whose last entry is the top,
 * wires their buttons to GameControllerBase's flows and opens the title last so it starts on top.
 * Button actions take one string; only the ranking button uses it, as the player's name.
 * GetGameMessage turns a Message.Game_msg value into its text.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The screens and the game's message texts.
/// </summary>
public class UIManager : MonoBehaviour {

	// One text a Message.Game_msg key, in its order; {0} is Property.BundleIdentifier.
	private static readonly string[] GAME_MESSAGE = {
		"TIME",
		"MENU",
		"RESULT",
		"GAME OVER",
		"Shoot the laser past the moving blocks into the target.",
		"LASER TIME ATTACK",
		"Class Z", "Class Y", "Class X", "Class W", "Class V", "Class U", "Class T", "Class S", "Class R", "Class Q",
		"Class P", "Class O", "Class N", "Class M", "Class L", "Class K", "Class J", "Class I", "Class H", "Class G",
		"Class F", "Class E", "Class D", "Class C", "Class B", "Class A", "Class AA", "Class AAA", "Class S-Laser", "Class Laser Master",
		"#LaserTimeAttack",
		"https://play.google.com/store/apps/details?id={0}",
		"https://itunes.apple.com/app/{0}",
		"Clear 30 stages in 60 seconds with your laser! ",
		"I cleared all 30 stages with ",
		" seconds left: ",
		"! ",
		" sec",
		"\n",
		"Result",
	};

	public UIScreen Title, PauseMenu, GameOver, Ranking, Fade;
	public UIResultClear Result;
	/// <summary>
	/// Shared by every screen; Open moves a screen to the end, and the host reads the list for Top
	/// and Describe.
	/// </summary>
	public readonly List<UIScreen> OpenScreens = new List<UIScreen>();

	void Awake(){
		Title = new UIScreen("title", OpenScreens);
		Title.SetTexts(GetGameMessage(Message.Game_msg.GAME_TITLE), GetGameMessage(Message.Game_msg.HELP));
		Title.Buttons["start"] = _arg => GameControllerBase.StartGame();
		AddRankingAndShare(Title, false);

		PauseMenu = new UIScreen("pause menu", OpenScreens);
		PauseMenu.SetTexts(GetGameMessage(Message.Game_msg.TITLE_MENU));
		PauseMenu.Buttons["resume"] = _arg => GameControllerBase.ClosePauseMenu();
		AddRetryAndTitle(PauseMenu);

		GameOver = new UIScreen("game over", OpenScreens);
		GameOver.SetTexts(GetGameMessage(Message.Game_msg.GAMEOVER));
		AddRetryAndTitle(GameOver);

		Result = new UIResultClear(OpenScreens);
		AddRetryAndTitle(Result);
		AddRankingAndShare(Result, true);
		Result.Buttons["countup"] = _arg => Singleton<gameBase>.GetInstance().CountUp();
		Result.Buttons["countdown"] = _arg => Singleton<gameBase>.GetInstance().CountDown();

		Ranking = new UIScreen("ranking", OpenScreens);
		// Closing the ranking leaves the screen under it, title or result, on top again.
		Ranking.Buttons["close"] = _arg => Ranking.Close();

		// No buttons, so while it is on top the host refuses every caption.
		Fade = new UIScreen("fade", OpenScreens);

		Title.Open();
	}

	private void AddRetryAndTitle(UIScreen _screen){
		_screen.Buttons["retry"] = _arg => GameControllerBase.Retry();
		_screen.Buttons["title"] = _arg => GameControllerBase.BackToTitle();
	}

	private void AddRankingAndShare(UIScreen _screen, bool _isResult){
		_screen.Buttons["ranking"] = _name => GameControllerBase.ShowRanking(_name);
		foreach(string service in GameControllerBase.SHARE_SERVICES){
			// Each lambda keeps its own service, giving captions such as share twitter.
			string _service = service;
			_screen.Buttons["share " + _service] = _arg => GameControllerBase.Share(_service, _isResult);
		}
	}

	/// <summary>
	/// Null when nothing is open.
	/// </summary>
	public UIScreen Top { get { return OpenScreens.Count > 0 ? OpenScreens[OpenScreens.Count - 1] : null; } }

	public string GetGameMessage(Message.Game_msg _msg){
		// Every text goes through string.Format, so {0} becomes the bundle identifier and a
		// literal brace would have to be doubled.
		return string.Format(GAME_MESSAGE[(int)_msg], Property.BundleIdentifier);
	}

	public void CreateResult(string _score, string _rank, bool _isHighScore){
		Result.Show(_score, _rank, _isHighScore);
	}

	public void CloseAll(){
		// Only empties the list; screens keep their texts and buttons.
		OpenScreens.Clear();
	}
}
