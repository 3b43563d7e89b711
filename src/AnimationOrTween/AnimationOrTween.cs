using UnityEngine;

namespace AnimationOrTween
{
	//　アニメーションの状態
	public enum Direction
	{
		//　逆再生中 (-1)
		Reverse = -1,
		//　停止中 (0)
		Toggle = 0,
		//　順再生中
		Forward = 1,
	}
	/// <summary>
	/// Unlike the other two enums, this one has no reverse (-1) value.
	/// </summary>
	public enum EnableCondition
	{
		//　非アクティブになっていたら何もしない
		DoNothing = 0,
		//　アニメーションが実行される前にオブジェクトをアクティブにする
		EnableThenPlay = 1,
	}

	//　非表示にする条件
	public enum DisableCondition
	{
		//　逆再生終了後に非表示とする (-1)
		DisableAfterReverse = -1,
		//　非表示にしない (0)
		DoNotDisable = 0,
		//　順再生終了後に非表示とする
		DisableAfterForward = 1,
	}
}
