using UnityEngine;

/// <summary>
/// Sends scores to the ranking server and receives the ranking.
/// </summary>
public class RankingController : MonoBehaviour {

	public const int ERROR_SCORE = -1;

	private RankingServer server = new RankingServer(Property.ApiUrl);

	public bool IsSendSuccess { get; private set; }

	public void Send(string _name, int _score){
		if(server.Send(Property.APP_ID, Property.RANKING_ID_NORMAL, _name, _score)){
			IsSendSuccess = true;
		}
	}

	public RankingData[] Receive(){
		return server.Receive(Property.APP_ID, Property.RANKING_ID_NORMAL, Property.RANKING_TERM_TOTAL, Property.RANKING_MAX_LIMIT);
	}
}
