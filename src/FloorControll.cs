using UnityEngine;

/// <summary>
/// Opens a two-part gate by enabling its position tweens and sets the gradient background colors
/// from the current stage.
/// </summary>
public class FloorControll : MonoBehaviour {

	public UISprite GateD;	//開く扉 下側
	public UISprite GateU;	//開く扉 上側
	
	//グラデーション用の背景画像
	public UITiledSprite BackGround;
	public UISprite LU_BackGround;
	public UISprite LD_BackGround;
	public UISprite RU_BackGround;
	public UISprite RD_BackGround;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Enabling the TweenPosition components on GateD and GateU is what starts both halves moving.
	/// </summary>
	public void GateOpen(){
		//扉を開かせるTweenPositionをONにする
		GateD.GetComponent<TweenPosition>().enabled = true;
		GateU.GetComponent<TweenPosition>().enabled = true;
	}
	
	/// <summary>
	/// Only each TweenColor's from color is set; the tweens themselves are not started or reset
	/// here.
	/// </summary>
	public void imageChange(){
		int stage = Singleton<gameBase>.GetInstance().getNowStage();
		
		// Stages up to 10, zero and negative values included, get the first palette, 11 to 20 the
		// second, 21 to 30 the third; a stage above 30 matches no branch and keeps the colors set
		// before.
		if( stage <= 10 ){
			BackGround.GetComponent<TweenColor>().from = new Color(0.75f, 0.90f, 0.80f, 1.00f);
			LU_BackGround.GetComponent<TweenColor>().from = new Color(0.20f, 0.20f, 0.80f, 1.00f);
			LD_BackGround.GetComponent<TweenColor>().from = new Color(0.20f, 0.20f, 0.80f, 1.00f);
			RU_BackGround.GetComponent<TweenColor>().from = new Color(0.20f, 0.20f, 0.80f, 1.00f);
			RD_BackGround.GetComponent<TweenColor>().from = new Color(0.20f, 0.20f, 0.80f, 1.00f);
		}else if( stage > 10 && stage <= 20){
			BackGround.GetComponent<TweenColor>().from = new Color(0.80f, 0.80f, 0.20f, 1.00f);
			LU_BackGround.GetComponent<TweenColor>().from = new Color(0.80f, 0.80f, 0.20f, 1.00f);
			LD_BackGround.GetComponent<TweenColor>().from = new Color(0.80f, 0.80f, 0.20f, 1.00f);
			RU_BackGround.GetComponent<TweenColor>().from = new Color(0.80f, 0.80f, 0.20f, 1.00f);
			RD_BackGround.GetComponent<TweenColor>().from = new Color(0.80f, 0.80f, 0.20f, 1.00f);
		}else if( stage > 20 && stage <= 30){
			// Only in this band does the main background differ from the four corner sprites, with
			// a red channel of 1.0 against 0.8.
			BackGround.GetComponent<TweenColor>().from = new Color(1.0f, 0.20f, 0.20f, 1.00f);
			LU_BackGround.GetComponent<TweenColor>().from = new Color(0.80f, 0.20f, 0.20f, 1.00f);
			LD_BackGround.GetComponent<TweenColor>().from = new Color(0.80f, 0.20f, 0.20f, 1.00f);
			RU_BackGround.GetComponent<TweenColor>().from = new Color(0.80f, 0.20f, 0.20f, 1.00f);
			RD_BackGround.GetComponent<TweenColor>().from = new Color(0.80f, 0.20f, 0.20f, 1.00f);
		}else{

		}
	}
}
