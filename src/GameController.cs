using UnityEngine;

/// <summary>
/// Plugs this game into GameControllerBase hooks: Awake boots the game state, fade and pause events
/// are forwarded to the gameBase singleton, and score text is built for the high-score display,
/// ranking transfer and SNS posts. Scores are integers shown divided by ten with one decimal.
/// </summary>
public class GameController : GameControllerBase {
	void Start()
	{
	}
	
	void Awake()
	{
		BaseInstance = this;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// Landscape and a 30 fps target are set before gameBase parameters are prepared and save
		// data is loaded.
		Application.targetFrameRate = 30;
		
		Singleton<gameBase>.GetInstance().FirstParamSet();
		SaveData.Load ();
	}
	
	void Update () {
	
	}
	
	protected override void OnCompleteGameStartFadeOut(){
		// Starting the game state waits until the start fade-out has finished.
		Singleton<gameBase>.GetInstance().Init();
	}

	protected override void OnCompleteGameStartFadeIn(){
		Time.timeScale = 1.0f;
	}
	
	protected override void OnRequestRetryFadeStart(){
		// Time.timeScale is reset to 1 before leaving for a retry or the title, so the fade and
		// what follows run at normal speed whatever scale was active.
		Time.timeScale = 1.0f;	
		App.Sound.StopBGM("GAME_01", 1.0f, SoundManager.SOUND_KIND.BGM_00);
	}
	
	protected override void OnCompleteRetryFadeOut(){
		Singleton<gameBase>.GetInstance().RetryGame();
	}
	
	protected override void OnRequestTitleFadeStart(){
		Time.timeScale = 1.0f;
		App.Sound.StopBGM("GAME_01", 1.0f, SoundManager.SOUND_KIND.BGM_00);
	}
	
	protected override void OnCompleteTitleFadeOut(){
		Singleton<gameBase>.GetInstance().EndGame();
	}
	
	protected override void OnRequestClosePauseMenu(){
		Time.timeScale = 1.0f;
		Singleton<gameBase>.GetInstance().gameBasePause(false);
	}
	
	//自己記録格納処理
	protected override void OnRequestCreateMyHighScore() {
		// A stored highScoreTime of 253 becomes 25.3 followed by the localized seconds label; 0
		// shows as 0.0.
		RankingHighScore = string.Format("{0,0:0.0}",getHighScoreTimeFormat(CustomSaveData.save_field.highScoreTime)) + App.UI.GetGameMessage(Message.Game_msg.SECONDS);
	}

	//ランキング送信データ
	protected override int OnRequestEncordRankingSendData() {
	
		// PlayerPrefs returns 0 for an unset key, so a device with no stored time sends
		// ERROR_SCORE.
		int st_int = CustomSaveData.GetLocalScoreTime();	//ランキングに送信するデータをローカルセーブより外部から取得する
    	if(st_int>0){
			// Sends the larger of the local time and this run's new record: local 300 with record
			// 280 sends 300, local 200 with record 250 sends 250.
			if(st_int < Singleton<gameBase>.GetInstance().GetNewRecord()){
				st_int = Singleton<gameBase>.GetInstance().GetNewRecord();
			}

			return st_int;	//全国例外ではない場合
		}else{
			return RankingController.ERROR_SCORE;		//全国例外
		}
	}
	
	//ランキング受信データ
	protected override string OnRequestDecordRankingRecieveData(int data) {

		// Each decode call also bumps gameBase's ranking view count, so decoding has a side
		// effect.
		Singleton<gameBase>.GetInstance().AddRankingViewCount();
	
		return string.Format("{0,0:0.0}",getHighScoreTimeFormat(data)) + App.UI.GetGameMessage(Message.Game_msg.SECONDS);
	}

	/// <summary>
	/// Divides by ten for one decimal place, so 87 becomes 8.7; zero or negative input returns 0.
	/// </summary>
	private float getHighScoreTimeFormat(int _num){
		float ret = 0f;
		
		if( _num > 0 ) {
			ret = _num / 10.0f;
		}

		return ret;
	}

	/// <summary>
	/// アプリケーション里から呼ばれる
	/// </summary>
	protected override void OnRequestCreateTwitterMessage()
	{
		// The plain share text joins the common message, the Android URL message, a line feed and
		// the hashtag.
		m_TwitterMessage =
			App.UI.GetGameMessage(Message.Game_msg.COMMON_SNS_MSG) +
			App.UI.GetGameMessage(Message.Game_msg.ANDROID_URL) +
			App.UI.GetGameMessage(Message.Game_msg.LINE_FEED) +
			App.UI.GetGameMessage(Message.Game_msg.SNS_HASH_TAG);
	}
	
	protected override void OnRequestCreateResultTwitterMessage()
	{
		// Result texts place the new record, formatted like ranking values, and the rank class
		// gameBase derives from it between three message fragments; the LINE, Facebook and Google+
		// versions keep this order and drop some trailing parts.
		m_TwitterMessage =
			App.UI.GetGameMessage(Message.Game_msg.RESULT_SNS_00_MSG) +
			string.Format("{0,0:0.0}",getHighScoreTimeFormat(Singleton<gameBase>.GetInstance().GetNewRecord())) +
			App.UI.GetGameMessage(Message.Game_msg.RESULT_SNS_01_MSG) +
			Singleton<gameBase>.GetInstance().getRankingClass(Singleton<gameBase>.GetInstance().GetNewRecord()) +
			App.UI.GetGameMessage(Message.Game_msg.RESULT_SNS_02_MSG) +
			App.UI.GetGameMessage(Message.Game_msg.ANDROID_URL) +
			App.UI.GetGameMessage(Message.Game_msg.LINE_FEED) +
			App.UI.GetGameMessage(Message.Game_msg.SNS_HASH_TAG);
	}
	
	protected override void OnRequestCreateLineMessage()
	{
		m_LineMessage =
			App.UI.GetGameMessage(Message.Game_msg.COMMON_SNS_MSG) +
			App.UI.GetGameMessage(Message.Game_msg.ANDROID_URL);
	}

	protected override void OnRequestCreateResultLineMessage()
	{
		m_LineMessage =
			App.UI.GetGameMessage(Message.Game_msg.RESULT_SNS_00_MSG) +
			string.Format("{0,0:0.0}",getHighScoreTimeFormat(Singleton<gameBase>.GetInstance().GetNewRecord())) +
			App.UI.GetGameMessage(Message.Game_msg.RESULT_SNS_01_MSG) +
			Singleton<gameBase>.GetInstance().getRankingClass(Singleton<gameBase>.GetInstance().GetNewRecord()) +
			App.UI.GetGameMessage(Message.Game_msg.RESULT_SNS_02_MSG) +
			App.UI.GetGameMessage(Message.Game_msg.ANDROID_URL);
	}
	
	protected override void OnRequestCreateFacebookInfo()
	{
		Facebook.LinkURL = App.UI.GetGameMessage(Message.Game_msg.ANDROID_URL);
		Facebook.Description = App.UI.GetGameMessage(Message.Game_msg.COMMON_SNS_MSG);
	}
	
	protected override void OnRequestCreateResultFacebookInfo()
	{
		Facebook.LinkURL = App.UI.GetGameMessage(Message.Game_msg.ANDROID_URL);
		// Facebook gets the URL through LinkURL, so the description ends after the last message
		// fragment.
		Facebook.Description = 
			App.UI.GetGameMessage(Message.Game_msg.RESULT_SNS_00_MSG) +
			string.Format("{0,0:0.0}",getHighScoreTimeFormat(Singleton<gameBase>.GetInstance().GetNewRecord())) +
			App.UI.GetGameMessage(Message.Game_msg.RESULT_SNS_01_MSG) +
			Singleton<gameBase>.GetInstance().getRankingClass(Singleton<gameBase>.GetInstance().GetNewRecord()) +
			App.UI.GetGameMessage(Message.Game_msg.RESULT_SNS_02_MSG);

	}
	
	protected override void OnRequestCreateGooglePlusMessage()
	{
		m_GooglePlusMessage =	App.UI.GetGameMessage(Message.Game_msg.COMMON_SNS_MSG) +
			App.UI.GetGameMessage(Message.Game_msg.ANDROID_URL);
	}

	protected override void OnRequestCreateResultGooglePlusMessage()
	{
		m_GooglePlusMessage =
			App.UI.GetGameMessage(Message.Game_msg.RESULT_SNS_00_MSG) +
			string.Format("{0,0:0.0}",getHighScoreTimeFormat(Singleton<gameBase>.GetInstance().GetNewRecord())) +
			App.UI.GetGameMessage(Message.Game_msg.RESULT_SNS_01_MSG) +
			Singleton<gameBase>.GetInstance().getRankingClass(Singleton<gameBase>.GetInstance().GetNewRecord()) +
			App.UI.GetGameMessage(Message.Game_msg.RESULT_SNS_02_MSG) +
			App.UI.GetGameMessage(Message.Game_msg.ANDROID_URL);
	}
}
