using System.Collections.Generic;

/// <summary>
/// The result after all stages: the time left, the rank class and whether it is a new best.
/// </summary>
public class UIResultClear : UIScreen {

	public UIResultClear(List<UIScreen> _openScreens) : base("result", _openScreens){
	}

	public void Show(string _score, string _rank, bool _isHighScore){
		SetTexts(
			App.UI.GetGameMessage(Message.Game_msg.RESULT_TITLE),
			App.UI.GetGameMessage(Message.Game_msg.TIMELABEL) + " " + _score,
			_rank,
			_isHighScore ? "NEW RECORD!" : "");
		Open();
	}
}
