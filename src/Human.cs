using UnityEngine;

/// <summary>
/// Plays a character's sprite flipbook animations by chaining short iTween timers, and runs the
/// shot check by casting a ray to the right and recording where the hit block's root sits.
/// </summary>
public class Human : MonoBehaviour {
	
	public enum CHARA_ANIMATION : int {
		ERROR = 0,
		NEUTRAL = 1,
		RUN = 2,
		GUN_SHOT = 3,
		GUN_WAIT = 4,
		GUN_SHOT_AFTER = 5
	};
	
	//---------アニメーションパネル
	private const int MOTION_OFF = 1000;	//アニメーション停止 100の誤差
	/// <summary>
	/// MOTION_START and MOTION_LIMIT are inclusive indexes into MOTION_STR and NOW_MOTION is the
	/// next frame to show; MOTION_OFF lies far past any index and marks a finished one-shot
	/// animation.
	/// </summary>
	private int MOTION_START;
	private int MOTION_LIMIT;
	private int NOW_MOTION;
	private bool MOTION_LOOP;
	private float INTERVAL = 0.05f;
	private string[] MOTION_STR = new string[]
	{"gun01",
	 "run01",
	 "run02",
	 "run03",
	 "run04",
	 "run05",
	 "run06",
	 "gun01",
	 "gun02",
	 "gun03",
	 "gun04",
	 "lurch01",
	 "lurch02",
	 "lurch03",
	 "lurch04",
	 "gun03",
	 "gun02",
	 "gun01",
	 "gun04",
	 "gun04"};

	public GameObject ShotPosObj;	//ショットを撃つ原点になるオブジェクト
	
	private float hit_pos_x;	//レイが衝突したポイント
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// レーザー発射判定処理 発射して見えないレイを飛ばす
	/// </summary>
	/// <returns></returns>
	public bool LaserShotRayCast(){

		RaycastHit hit;
		string cols = string.Empty;
		// Reset first so get_hit_pos_x reports 0 after a miss.
		hit_pos_x = 0;
		
		Vector3 shot_pos = ShotPosObj.transform.position;  //原点用のオブジェクトから撃つ
		
		if (Physics.Raycast( shot_pos, Vector3.right, out hit, 1000)) {
			
			cols = hit.transform.gameObject.name;
			
			//衝突したオブジェクトに文字が入っている場合
			if( cols.Length != 0 ) {
				// The hit object must carry BlockParams; the stored x is its root object's local x
				// minus offset_pos.
				hit_pos_x =  hit.transform.gameObject.GetComponent<BlockParams>().getRootObj_x();	//オブジェクトからスクリプトを参照し補正を掛けたX座標を取得
				return true;
			}
		}
		
		return false;
	}
	
	//レイが当たったときに必要
	public float get_hit_pos_x(){
		return hit_pos_x;
	}
	
	//人物のアニメーション用パネル---------------------------------
	public void AnimationChange(int mode){
		// Stopping iTween here cancels the pending frame timer, so the old chain cannot keep
		// advancing frames after the switch.
		iTween.Stop(this.gameObject);	//止める
		switch (mode)
		{
			case (int)CHARA_ANIMATION.NEUTRAL:		//待機
			MOTION_START = 0;
			// Start and limit both 0 show frame 0 once, then NOW_MOTION becomes MOTION_OFF and the
			// chain stops.
			MOTION_LIMIT = 0;
			MOTION_LOOP = false;
			break;
			
			case (int)CHARA_ANIMATION.RUN:		//走る
			MOTION_START = 1;
			MOTION_LIMIT = 6;
			MOTION_LOOP = true;
			break;
			
			// Frames 11 to 18 play, ending on the limit.
			case (int)CHARA_ANIMATION.GUN_SHOT:		//ショット　(待機)->(ショット)->(待機)
			MOTION_START = 11;
			MOTION_LIMIT = 18;
			MOTION_LOOP = false;
			break;
			
			case (int)CHARA_ANIMATION.GUN_WAIT:		//ショット(銃口を向ける)->に移行するときに入るアニメ
			MOTION_START = 7;
			MOTION_LIMIT = 10;
			MOTION_LOOP = false;
			break;
			
			case (int)CHARA_ANIMATION.GUN_SHOT_AFTER:	//ショット後の余韻を残すアニメ
			MOTION_START = 18;
			MOTION_LIMIT = 19;
			MOTION_LOOP = false;
			break;
			
			default:
			MOTION_START = 0;
			MOTION_LIMIT = 0;
			MOTION_LOOP = false;
			break;
		}

		NOW_MOTION = MOTION_START;
		iTweenAnimation();
	}
	
	private void imageChange(){
		// Shows the current frame, then moves on; frames run from MOTION_START up to MOTION_LIMIT.
		this.gameObject.GetComponent<UISprite>().spriteName = MOTION_STR[NOW_MOTION];
		NOW_MOTION++;	//カウンターを進める
		//MOTION_LIMIT分進めたらカウンターをループに応じて変更する
		if( NOW_MOTION > MOTION_LIMIT ){
			if( MOTION_LOOP ){
				// RUN wraps from frame 6 back to 1 and repeats until another mode is chosen.
				NOW_MOTION = MOTION_START;	//最初の数字に戻す
			}else{
				NOW_MOTION = MOTION_OFF;	//ループしない場合は止める
			}
		}
	}
		
	private void iTweenAnimation(){
		imageChange();	//最初の画像を変更
		// Each tween lasts INTERVAL, 0.05 seconds, and its oncomplete calls this method again, one
		// frame per step; once a non-looping mode passes its limit no tween is scheduled and the
		// chain ends.
		if( NOW_MOTION <= MOTION_LIMIT ){
			//画像の最初がでは無い場合
			iTween.ValueTo(base.gameObject, iTween.Hash (
				"from", 0,
				"to", INTERVAL,
				"time", INTERVAL,
				"onupdate", "OnUpdate_iTweenAnimation",
				"easeType", iTween.EaseType.linear,
				"oncomplete", "iTweenAnimation",
				"oncompletetarget", this.gameObject)
			);
		
		}
	}
	
	private void OnUpdate_iTweenAnimation(){

	}
}
