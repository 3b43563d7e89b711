using UnityEngine;

/// <summary>
/// ブロック用のスクリプト 移動ブロックなどと一緒に親としてブロックを管理する
/// </summary>
public class BlockParams : MonoBehaviour {
	
	/// <summary>
	/// 親オブジェクト
	/// </summary>
	public GameObject RootObj;
	
	/// <summary>
	/// 親オブジェクトから見た自分の位置補正用
	/// </summary>
	public float offset_pos;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// 親オブジェクトの取得
	/// </summary>
	/// <returns></returns>
	public GameObject getRootObj(){
		return this.RootObj;
	}
	
	/// <summary>
	/// 親オブジェクトのX座標 - 補正値を返す　主にレーザーの発射地点として使用
	/// </summary>
	/// <returns></returns>
	public float getRootObj_x(){
		// Laser hit point is the root X minus this object's offset.
		return this.RootObj.transform.localPosition.x - this.offset_pos;
	}
}
