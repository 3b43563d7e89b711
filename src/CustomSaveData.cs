/*
 * Keeps one static SaveField with best time, shot count and flags, written and read through the
 * generic SaveData helper, while a separate local score time lives in PlayerPrefs.
 */
using UnityEngine;
using System;

/// <summary>
/// カスタムセーブデータクラス
/// </summary>
public static class CustomSaveData
{
	//これ以上のタイムは入らない
	public const int MAGZINE_INVITE_MAX = 10;
	public const int RESULT_COUNT_MAX = 1;
	public const int TIME_MAX = 600;
	public const int SHOT_MAX = 999;

	[Serializable]
	public class SaveField
	{
		public int highScoreTime;	//高速クリアタイム
		public int highScoreShot;	//高速クリア時のショット数
		public bool[] magazineInvite = new bool[MAGZINE_INVITE_MAX];	//マガジンの招待フラグ
		public int resultCount;
		public bool reviewFlag;

		public SaveField()
		{
			for(int i = 0; i < CustomSaveData.MAGZINE_INVITE_MAX; i++)
			{
				this.magazineInvite[i] = false;
			}
		}
	}
	
	public static SaveField save_field = new SaveField();
	


	public static bool Save()
	{
		SaveData.Save<SaveField>(save_field);
		return true;
	}
	
	public static bool Load()
	{
		// A null result leaves the current field, at first a fresh default, in place; Load returns
		// true either way.
		SaveField save_field = SaveData.Load<SaveField>();
		
		if( save_field != null )
		{
			CustomSaveData.save_field = save_field;
		}
		return true;
	}
	
	public static void SetLocalScoreTime(int score_time)
	{
		PlayerPrefs.SetInt("LOCAL_SCORE_TIME", score_time);
	}
	
	/// <summary>
	/// PlayerPrefs yields 0 when the key was never set, which GameController treats as having no
	/// score.
	/// </summary>
	public static int GetLocalScoreTime()
	{
		return PlayerPrefs.GetInt("LOCAL_SCORE_TIME");
	}

}
