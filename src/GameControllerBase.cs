/*
 * Runs the flows behind the UI's buttons: starting, retrying, returning to the title, closing the
 * pause menu, the ranking and sharing. Every static entry point goes through BaseInstance, so it
 * must hold the game's controller before any button is pressed, and calls that controller's hooks
 * at fixed points. Starting, retrying and returning share one coroutine that closes every screen
 * and opens the fade, runs the fade-out hook half a second later and the fade-in step half a
 * second after that. Ranking and sharing first call a hook, then read what it filled in:
 * RankingHighScore, a message field or Facebook's link and description.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Runs the screens' flows and calls the game's hooks on the way. The game's controller declares
/// its own Awake, Start and Update, so nothing here relies on those.
/// </summary>
public abstract class GameControllerBase : MonoBehaviour {

	private const float FADE_TIME = 0.5f;

	/// <summary>
	/// Share's switch knows these four names and ignores any other; UIManager adds one share button
	/// for each.
	/// </summary>
	public static readonly string[] SHARE_SERVICES = { "twitter", "line", "facebook", "googleplus" };
	private const string TWITTER_URL = "https://twitter.com/intent/tweet?text=";
	private const string LINE_URL = "https://line.me/R/msg/text/?";
	private const string GOOGLE_PLUS_URL = "https://plus.google.com/share?text=";
	private const string FACEBOOK_URL = "https://www.facebook.com/sharer/sharer.php?u={0}&description={1}";

	protected static GameControllerBase BaseInstance;

	protected string RankingHighScore;
	protected string m_TwitterMessage;
	protected string m_LineMessage;
	protected string m_GooglePlusMessage;

	protected abstract void OnCompleteGameStartFadeOut();
	protected abstract void OnCompleteGameStartFadeIn();
	protected abstract void OnRequestRetryFadeStart();
	protected abstract void OnCompleteRetryFadeOut();
	protected abstract void OnRequestTitleFadeStart();
	protected abstract void OnCompleteTitleFadeOut();
	protected abstract void OnRequestClosePauseMenu();
	protected abstract void OnRequestCreateMyHighScore();
	protected abstract int OnRequestEncordRankingSendData();
	protected abstract string OnRequestDecordRankingRecieveData(int data);
	protected abstract void OnRequestCreateTwitterMessage();
	protected abstract void OnRequestCreateResultTwitterMessage();
	protected abstract void OnRequestCreateLineMessage();
	protected abstract void OnRequestCreateResultLineMessage();
	protected abstract void OnRequestCreateFacebookInfo();
	protected abstract void OnRequestCreateResultFacebookInfo();
	protected abstract void OnRequestCreateGooglePlusMessage();
	protected abstract void OnRequestCreateResultGooglePlusMessage();

	public static void StartGame(){
		BaseInstance.StartCoroutine(BaseInstance.FadeFlow(BaseInstance.OnCompleteGameStartFadeOut, BaseInstance.OnCompleteGameStartFadeIn));
	}

	public static void Retry(){
		// The retry hook runs at once, before the screens close and the fade opens.
		BaseInstance.OnRequestRetryFadeStart();
		BaseInstance.StartCoroutine(BaseInstance.FadeFlow(BaseInstance.OnCompleteRetryFadeOut, BaseInstance.OnCompleteGameStartFadeIn));
	}

	public static void BackToTitle(){
		BaseInstance.OnRequestTitleFadeStart();
		BaseInstance.StartCoroutine(BaseInstance.FadeFlow(BaseInstance.OnCompleteTitleFadeOut, App.UI.Title.Open));
	}

	public static void ClosePauseMenu(){
		App.UI.PauseMenu.Close();
		BaseInstance.OnRequestClosePauseMenu();
	}

	// Fades run in scaled time; the screens stay shut until the fade has come back in.
	private IEnumerator FadeFlow(Action _onFadeOut, Action _onFadeIn){
		App.UI.CloseAll();
		App.UI.Fade.Open();
		yield return new WaitForSeconds(FADE_TIME);
		_onFadeOut();
		yield return new WaitForSeconds(FADE_TIME);
		// The fade closes before the fade-in step, so a screen it opens, such as the title, is the
		// only one open.
		App.UI.Fade.Close();
		_onFadeIn();
	}

	// A name given is kept for the next launch; without a name, or with the error score, nothing is sent.
	public static void ShowRanking(string _name){
		// An empty name, as from a bare ranking command, keeps the stored one.
		if(!string.IsNullOrEmpty(_name)) SaveData.SaveUserName(_name);
		BaseInstance.OnRequestCreateMyHighScore();
		int score = BaseInstance.OnRequestEncordRankingSendData();
		// Sent only for a score other than ERROR_SCORE and with a stored name; the list is shown
		// either way.
		if(score != RankingController.ERROR_SCORE && !string.IsNullOrEmpty(SaveData.UserName)){
			App.Ranking.Send(SaveData.UserName, score);
		}
		UIScreen screen = App.UI.Ranking;
		// SetTexts replaces earlier texts, so reopening does not pile up rows.
		screen.SetTexts("Best " + BaseInstance.RankingHighScore);
		foreach(RankingData row in App.Ranking.Receive()){
			screen.Texts.Add(row.rank + ". " + row.name + "  " + BaseInstance.OnRequestDecordRankingRecieveData(int.Parse(row.score)));
		}
		screen.Open();
	}

	public static void Share(string _service, bool _isResult){
		GameControllerBase b = BaseInstance;
		switch(_service){
		case "twitter":
			if(_isResult) b.OnRequestCreateResultTwitterMessage(); else b.OnRequestCreateTwitterMessage();
			// Escaped first: a space becomes %20 and # becomes %23.
			Application.OpenURL(TWITTER_URL + Uri.EscapeDataString(b.m_TwitterMessage));
			break;
		case "line":
			if(_isResult) b.OnRequestCreateResultLineMessage(); else b.OnRequestCreateLineMessage();
			Application.OpenURL(LINE_URL + Uri.EscapeDataString(b.m_LineMessage));
			break;
		case "googleplus":
			if(_isResult) b.OnRequestCreateResultGooglePlusMessage(); else b.OnRequestCreateGooglePlusMessage();
			Application.OpenURL(GOOGLE_PLUS_URL + Uri.EscapeDataString(b.m_GooglePlusMessage));
			break;
		case "facebook":
			if(_isResult) b.OnRequestCreateResultFacebookInfo(); else b.OnRequestCreateFacebookInfo();
			Application.OpenURL(string.Format(FACEBOOK_URL, Uri.EscapeDataString(Facebook.LinkURL), Uri.EscapeDataString(Facebook.Description)));
			break;
		}
	}
}
