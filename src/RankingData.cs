using System;
using System.Runtime.Serialization.Formatters.Binary;

// ランキングデータ
[Serializable]
public struct RankingData
{
	public int rank;				// 順位
	public string name;				// 名前
	/// <summary>
	/// Score and track are stored as text, so comparing them as numbers needs parsing first.
	/// </summary>
	public string score;			// スコア
	public string track_record;		// トラック
}
