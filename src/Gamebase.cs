/*
 * Runs a stage-by-stage shooting game against a countdown clock, held as a single shared instance.
 * Init and GameInit build the scene from Resources prefabs: a game container, a human, the stage
 * lights and a stage. Each shot is a raycast. A miss re-arms the gun after a delay, while a hit
 * starts a chain of iTween timers that clears the stage, builds the next one off to the right and
 * scrolls it in. Shared flags (IS_GAMEOVER, IsTimeCountStop, IsShotOk) and the STAGE and
 * DELETE_STAGE indexes tie these steps together. A TimeCounter coroutine adds 0.1 s of elapsed
 * time per tick and ends the game at zero; clearing the last stage leads to the result screen,
 * ranked by remaining time.
 */
using UnityEngine;
using System;
using System.Collections;

public class gameBase : Singleton<gameBase> {
	/// <summary>
	/// X offset at which the next stage container is spawned, and the gap kept between the old and
	/// new stage while OnUpdate_ScrollStage slides them.
	/// </summary>
	private const float NEXT_POS = 1680f;
	public UnityEngine.Camera UIcamera;

	/// <summary>
	/// Counts games started via FirstParamSet; sent as a page view when the app quits.
	/// </summary>
	private int GameCount=0;
	private int RankingViewCount=0;
	
	public GameObject ngui_game_obj;

	public UIPanel EffectPanel;
	private GameObject EffectPanel_Obj;

	public UIPanel StatusPanel;
	public UIPanel StatusButtonPanel;
	public UILabel TimeText;
	public UILabel TimeLabel;
	public UISprite UIBG;
	public UISprite UIButton;
	public UITiledSprite OverEffect;
	public UITiledSprite UIBGEffect;
	public UISprite FaderUI;
	
	private GameObject GameContainer_Obj;
	private GameObject GameContainer_Status_Obj;
	private UIResultClear GameResult_Obj;
	
	private GameObject Target_Obj;
	private GameObject GateU_Obj;
	private GameObject Human_Obj;
	private GameObject Floor_Obj;
	private GameObject BackGround_Obj;


	/// <summary>
	/// Indexed directly by stage number; Init sizes it STAGE_LIMIT+1 so that index STAGE_LIMIT is
	/// valid. Init must run before GameInit or RetryGame touch it.
	/// </summary>
	private GameObject[] MapChip_Obj;

	/// <summary>
	/// One container per stage. The stage's map chips, floor, target and bridge are parented under
	/// it, so destroying it removes them all.
	/// </summary>
	private GameObject[] StageContainer_Obj;

	private GameObject LaserShotViewObj;
	
	
	private GameObject BlockObj_test;

	private GameObject BT_reset_Obj;
	
	private GameObject BridgeController_Obj;
	
	/// <summary>
	/// Stage whose container is destroyed once the next stage has finished scrolling in (and again
	/// by ResetGame).
	/// </summary>
	private int DELETE_STAGE=0;
	
	private const int STAGE_LIMIT = ConstGame.STAGE_LIMIT;
	private const float LIMIT_TIME = ConstGame.LIMIT_TIME;

	/// <summary>
	/// Current stage number; it also picks the entries of StageContainer_Obj and MapChip_Obj that
	/// the map-chip helpers and getters use.
	/// </summary>
	private int STAGE = ConstGame.STAGE_MIN;
	private int STAGE_TYPE = ConstGame.STAGETYPE_DEFAULT;
	
	/// <summary>
	/// Reset by ActionStart at the start of each stage. A value of 1 at hit time means the target
	/// fell to the first shot, which earns the bonus effect and one second of time back.
	/// </summary>
	private int ShotCountOnStage=0;
	private int ShotCountAllStage=0;
	
	private GameObject[] Lights_Obj;
	private float LIGHTSOBJ_START_POS_X = -612;
	private float LIGHTSOBJ_START_POS_Y = -170;
	
	private bool IS_GAMEBASE_PAUSE=false;

	private bool IS_GAMEOVER = false;

	/// <summary>
	/// Remaining time in tenths of a second, as last shown by setElapsedtime; for example, 23.4 s
	/// is stored as 234. It is not updated once time reaches zero, and it feeds the high score and
	/// the rank.
	/// </summary>
	private int reast_time_save=0;
	
	/// <summary>
	/// Lets OnUpdate_LaserShotView act only on the first tween update of each shot. LaserShotView
	/// clears it.
	/// </summary>
	private bool IsLaserShotEffect=false;
	
	private bool IsShotOk=false;


	/// <summary>
	/// Tick of TimeCounter and the amount of elapsed time added per tick; CountUp and CountDown use
	/// TIME_SPAN*10, which is one second.
	/// </summary>
	private float TIME_SPAN=0.1f;
	private float Elapsed_time=0;
	/// <summary>
	/// Loop guard of TimeCounter. Setting it true lets the coroutine run out after its current
	/// wait, so the clock freezes on a hit, a game over or an all clear.
	/// </summary>
	private bool IsTimeCountStop=true;
	/// <summary>
	/// Clock band last applied by TimeOverCheck: 0 for 10 s or more, 1 for over 5 up to 10 s, 2 for
	/// 5 s or less. The sound and overlay fire only when the band changes.
	/// </summary>
	int TIME_COLOR_MODE=0;
	
	private Transform getEffectPanelTransform(){
		return EffectPanel.transform;
	}
	public Transform getEffectPanelObjTransform(){
		return EffectPanel_Obj.transform;
	}
	public Transform getStatusPanelTransform(){
		return StatusPanel.transform;
	}
	public Transform getStatusButtonPanelTransform(){
		return StatusButtonPanel.transform;
	}
	public Transform getGameObjTransform(){
		return ngui_game_obj.transform;
	}
	public Transform getGameContainerObjTransform(){
		return GameContainer_Obj.transform;
	}
	public Transform getGameContainerStatusObjTransform(){
		return GameContainer_Status_Obj.transform;
	}
	public Transform getStageContainer_ObjTransform(){
		// Follows the current STAGE, so right after setStageVal it points at the new stage's
		// container; SetStageObject relies on that to parent the stage's pieces.
		return StageContainer_Obj[STAGE].transform;
	}
	public Transform getMapChips_ObjTransform(){
		return MapChip_Obj[STAGE].transform;
	}
	public Transform getTarget_ObjTransform(){
		return Target_Obj.transform;
	}




	private Vector3 getLocalPos(GameObject _obj){
		return _obj.transform.localPosition;
	}


	public int getNowStage(){
		return STAGE;
	}
	public int getStageLimit(){
		return STAGE_LIMIT;
	}
	private int setStageVal(int _stage){
		STAGE = _stage;
		return STAGE;
	}
	public int getNowStageType(){
		return STAGE_TYPE;
	}
	private void setDeleteStage(int _delete_stage){
		DELETE_STAGE = _delete_stage;
	}
	private int getDeleteStage(){
		return DELETE_STAGE;
	}
	private string getRootDir(){
		return ConstGame.PREFABS_ROOTDIR;
	}
	
	private int getShotCountOnStage(){
		return ShotCountOnStage;
	}
	private void setShotCountOnStage(int _count){
		ShotCountOnStage = _count;
	}
	
	/// <summary>
	/// Also turns off the button's collider and key binding, so the hidden button cannot be
	/// pressed.
	/// </summary>
	public void StatusPanelSet(bool _isset){
		StatusButtonPanel.enabled = _isset;
		StatusPanel.enabled = _isset;
		
		TimeText.enabled = _isset;
		TimeLabel.enabled = _isset;
		
		UIBG.enabled = _isset;
		this.UIButton.enabled = _isset;
		this.UIButton.GetComponent<BoxCollider>().enabled = _isset;
		this.UIButton.GetComponent<UIButtonKeyBinding>().enabled = _isset;
	}
	
	public int GetNewRecord(){
		return reast_time_save;
	}
	
	void Start () {
	}

	void Update() {
	}
	
	/// <summary>
	/// A local score time is cleared only after a ranking send has succeeded. The arrays are
	/// allocated here rather than in GameInit, so RetryGame reuses them.
	/// </summary>
	public void Init(){
		if(App.Ranking.IsSendSuccess){		
			CustomSaveData.SetLocalScoreTime(0);
			PlayerPrefs.Save();
		}

		StageContainer_Obj = new GameObject[STAGE_LIMIT+1];
		MapChip_Obj = new GameObject[STAGE_LIMIT+1];
		
		
		StatusPanelSet(true);		
		GameInit();
	}
	
	GameObject GameBase_Instantiate(
		string _dir_str, 
		Transform _parent, 
			float _local_pos_x, float _local_pos_y, float _local_pos_z, 
			float _local_scale_x, float _local_scale_y, float _local_scale_z, 
		string _name
	){
		// The parent is set before the local position and scale, so both are taken relative to the
		// new parent rather than kept in world space.
		GameObject _obj = (GameObject)Instantiate(Resources.Load(_dir_str));
		_obj.transform.parent				= _parent;
		_obj.transform.localPosition	= new Vector3(_local_pos_x, _local_pos_y, _local_pos_z );
		_obj.transform.localScale		= new Vector3(_local_scale_x, _local_scale_y, _local_scale_z );
		_obj.name = _name;
		return _obj;
	}

	
	/// <summary>
	/// iTween.Stop cancels every pending timer tween on this object, so callbacks from the last run
	/// (such as OnComplete_BridgeWait) cannot fire after a reset.
	/// </summary>
	void GameBaseParamReset(){
		iTween.Stop(this.gameObject);
		
		DELETE_STAGE = 0;
		STAGE=ConstGame.STAGE_MIN;
		setShotCountOnStage(0);
		ShotCountAllStage=0;
		IS_GAMEBASE_PAUSE=false;
		IS_GAMEOVER = false;
		
		StopCoroutine("TimeCounter");
		SwitchShotEnable(false);
		IsTimeCountStop=true;
		// setElapsedtime(0) below rewrites this text with one decimal whenever the limit is above
		// zero.
		TimeText.text = LIMIT_TIME + ".0";
		setElapsedtime(0);
		OverEffectEnabledChange(false);
		UIBGEffectEnabledChange(false);
		TIME_COLOR_MODE = 0;
		time_color_change(0.75f,0.9f,0.8f);
	}
	
	void GameInit () {
		
		GameBaseParamReset();
		
		
		// The game container must exist before the human and the stages, since both are parented
		// under it.
		GameContainer_Obj = GameBase_Instantiate(getRootDir()+"Container",			getGameObjTransform(), 0, 0, 0,		1,1,1, 	"GameContainer");
		
		Human_Obj	= GameBase_Instantiate(getRootDir()+"Human",					getGameContainerObjTransform(), -440, 128, -8,	128,128,1, 	"Human");
		Human_Obj.GetComponent<Human>().AnimationChange((int)Human.CHARA_ANIMATION.NEUTRAL);
		Human_Obj.GetComponent<UISprite>().enabled = true;
		
		StageClearedInit();

		ResetGame(false);
		
	}
	
	/// <summary>
	/// ResetGame passes 0, which builds stage 1 in place. OnComplete_BridgeWait passes NEXT_POS, so
	/// the new stage starts at x 1680 and is then scrolled to 0.
	/// </summary>
	private void SetStageObject(float _AddVal=0){
		
		
		StageContainer_Obj[getNowStage()] 	= GameBase_Instantiate(getRootDir()+"Container",					getGameContainerObjTransform(), 	0+_AddVal, 0, 0,		1,1,1, 		"Stage_"+getNowStageType()+"_"+getNowStage());
		// The map-chip prefab path is built from the stage type and stage number. Floor_Obj and
		// Target_Obj are overwritten, so they always refer to the newest stage.
		MapChip_Obj[getNowStage()]			= GameBase_Instantiate(getRootDir()+"_MapChips/TYPE_"+getNowStageType()+"/MapChips_"+getNowStage(),
																												getStageContainer_ObjTransform(), 	0, 0, 0,				1,1,1, 		"MapChips_"+getNowStage());
		Floor_Obj			= GameBase_Instantiate(getRootDir()+"FloorSet",								getStageContainer_ObjTransform(), 	0, 0, 8,		1,1,1, 		"Floor");
		Floor_Obj.GetComponent<FloorControll>().imageChange();
		Target_Obj			= GameBase_Instantiate(getRootDir()+"Target",									getStageContainer_ObjTransform(), 	544, 128, 1,		64,64,1, 	"Target");
	}
	
	/// <summary>
	/// Spawns a trail 48 units right of the human that ends at _end_x on the human's height, plays
	/// a hit effect at the trail's start, then runs a 0.1 s tween whose first update moves the
	/// trail end and plays a second hit effect.
	/// </summary>
	private void LaserShotView(float _end_x){
		LaserShotViewObj		= GameBase_Instantiate(getRootDir()+"TrailShot",		getGameContainerObjTransform(), 	getLocalPos(Human_Obj).x+48, getLocalPos(Human_Obj).y+1, -10,		16,16,1, 	"Trail");
		Vector3 _endPosition = new Vector3(_end_x, getLocalPos(Human_Obj).y, LaserShotViewObj.transform.position.z);
		LaserShotViewObj.GetComponent<TrailShot>().SetEndPosition(_endPosition);
		PlayEffect(LaserShotViewObj.transform.localPosition, "ShotHit");
		IsLaserShotEffect=false;
		
		iTweenValueTo(getLocalPos(Human_Obj).x, _end_x, 0.1f, "OnUpdate_LaserShotView", "OnComplete_LaserShotView");
	}
	/// <summary>
	/// The tweened value is ignored; the flag limits the work to the first update.
	/// </summary>
	private void OnUpdate_LaserShotView(float _param){
		if(!IsLaserShotEffect){
			IsLaserShotEffect=true;
			LaserShotViewObj.GetComponent<TrailShot>().MoveEndPosition();
			PlayEffect(LaserShotViewObj.transform.localPosition, "ShotHit");
		}
	}
	private void OnComplete_LaserShotView(){
		LaserShotViewObj.GetComponent<TrailShot>().LaserFinish();
	}


	/// <summary>
	/// Does not test IsShotOk itself. Shooting is switched off at once and stays off until the miss
	/// delay ends or the next stage starts; both shot counters rise before the outcome is known.
	/// </summary>
	public void LaserShotCheck(){
		if(IS_GAMEOVER)return;
		
		
		
		SwitchShotEnable(false);
		
		Human_Obj.GetComponent<Human>().AnimationChange((int)Human.CHARA_ANIMATION.GUN_SHOT);
		setShotCountOnStage(getShotCountOnStage()+1);
		ShotCountAllStage++;
		
		// As the existing comment says, a raycast that returns true is handled as a miss, and the
		// trail ends at the hit x the human reports.
		if(Human_Obj.GetComponent<Human>().LaserShotRayCast()){						//miss
			App.Sound.PlaySE("SHOT_02");
			GameBase_TargetOut(Human_Obj.GetComponent<Human>().get_hit_pos_x());
		}else{																									//hit
			App.Sound.PlaySE("SHOT_01");
			GameBase_TargetHit(getLocalPos(Target_Obj).x);
		}
	}
	
	
	/// <summary>
	/// On a miss the clock keeps running; after 0.85 s the gun animation returns to waiting and
	/// shooting is re-enabled.
	/// </summary>
	public void GameBase_TargetOut( float _end_pos=0){
		
		SwitchShotEnable(false);

		LaserShotView(_end_pos);
		iTweenTimer(0.85f,"OnComplete_TargetOutWait");
	}
	private void OnComplete_TargetOutWait(){
			Human_Obj.GetComponent<Human>().AnimationChange((int)Human.CHARA_ANIMATION.GUN_WAIT);
			SwitchShotEnable(true);
			
		
	}
	/// <summary>
	/// On a hit the clock stops, the blocks stop, the target breaks and the gate opens. A chain of
	/// timers follows: 0.3 s until the blocks crash, 0.3 s until the bridge appears, then 1.0 s
	/// until the stage advances.
	/// </summary>
	public void GameBase_TargetHit( float _end_pos=0){
		if(IS_GAMEOVER)return;
		
		IsTimeCountStop = true;
		
		MapChip_Obj__AllStop();
		SwitchShotEnable(false);
		
		LaserShotView(_end_pos);
		TargetCrash();
		Floor_Obj.GetComponent<FloorControll>().GateOpen();

		// The count was already raised by LaserShotCheck, so a value of 1 here means a first-shot
		// hit.
		if(getShotCountOnStage()<=1){
			Vector3 _ef_pos = new Vector3(0,64,-5);
			gameBase.GetInstance().PlayEffect(_ef_pos, "BonusBack");
		}
		
		//	GA ShotOne
		Native.TrackPageView("/S/"+(getShotCountOnStage()+getNowStage()*1000));
		
		
		// Page view path: shots plus stage*1000; for example, stage 3 cleared in 2 shots sends
		// "/S/3002".
		iTweenTimer(0.3f,"OnComplete_TargetHitWait");	
	}
void TargetCrash(){
		if(IS_GAMEOVER)return;
		Target_Obj.GetComponent<Target>().Crushtarget();
	}
	
	
	/// <summary>
	/// Each step in the chain returns early if the game ended while it was waiting.
	/// </summary>
	private void OnComplete_TargetHitWait(){
		
		if(IS_GAMEOVER)return;
		MapChip_Obj__DeleteInit();
		
		iTweenTimer(0.3f,"OnComplete_GateWait");
	}
private void OnComplete_GateWait(){
		if(IS_GAMEOVER)return;
		// Parented under the current stage container, so it is destroyed with that stage after the
		// scroll.
		BridgeController_Obj = GameBase_Instantiate(getRootDir()+"BridgeController",	getStageContainer_ObjTransform(), 	0, 0, 0,		1,1,1, 		"BridgeController");
		iTweenTimer(1.0f,"OnComplete_BridgeWait");
	}


	/// <summary>
	/// For example, clearing stage 2 with one shot gives a second back, sets DELETE_STAGE to 2 and
	/// STAGE to 3. The new container then slides from x 1680 to 0 while stage 2 moves from 0 to
	/// -1680, and stage 2 is destroyed when the scroll ends.
	/// </summary>
	private void OnComplete_BridgeWait(){
		
		if(IS_GAMEOVER)return;
		
		
		if(getShotCountOnStage()<=1){
			Vector3 _ef_pos = new Vector3(0,64,-5);
			Singleton<gameBase>.GetInstance().PlayEffect(_ef_pos, "BonusEF2");
			TimeRecovery(1.0f);
		}
		
		// The old stage number must be saved before STAGE moves on, because the scroll and the
		// later delete both need it.
		setDeleteStage(getNowStage());
		setStageVal(getNowStage()+1);
		// STAGE is now STAGE_LIMIT+1, which has no container. The clock stops, the button is
		// disabled, and after the 3 s fade AllClear opens the results.
		if(getNowStage()>getStageLimit()){
			this.UIButton.GetComponent<BoxCollider>().enabled = false;
			IS_GAMEBASE_PAUSE=true;
			IsTimeCountStop=true;
			
			FaderUIEnabledChange(true);
			
			Vector3 _ef_pos = new Vector3(0,64,-5);
			PlayEffect(_ef_pos, "AllClearRun");
			App.Sound.StopBGM("GAME_00", 1.5f);
			App.Sound.PlaySE("CLEAR");
			iTweenTimer(3.0f,"AllClear");
		}else{
			StageCleared(getNowStage());
			
			Human_Obj.GetComponent<Human>().AnimationChange((int)Human.CHARA_ANIMATION.RUN);

			App.Sound.PlaySE("SIREN_01");
			OverEffectEnabledChange(true);
			SetStageObject(NEXT_POS);

			// STAGE already points at the new stage, so this initialises the incoming map chips,
			// not the cleared ones.
			MapChip_Obj__MapInit();
		
			iTweenValueTo(getLocalPos(StageContainer_Obj[getNowStage()]).x, 0, 1.5f, "OnUpdate_ScrollStage", "OnComplete_StageMove");
		}
		
	}
	private void AllClear(){
		
		if(App.Ranking.IsSendSuccess){
			CustomSaveData.SetLocalScoreTime(0);
			PlayerPrefs.Save();
		}
		
		
		// The shown time is getLeastTime with one decimal; the rank comes from the tenths value
		// saved by setElapsedtime.
		AppUI_ResultInit(
			String.Format("{0,0:0.0}", getLeastTime())+App.UI.GetGameMessage(Message.Game_msg.SECONDS),
			getRankingClass(reast_time_save)
		);	
	}
	

		
	/// <summary>
	/// Moves one second (TIME_SPAN*10) off the elapsed time, which adds a second to the remaining
	/// time, then rebuilds the result. Each call goes through AppUI_ResultInit again, which raises
	/// the result count and saves.
	/// </summary>
	public void CountUp(){
		setElapsedtime(getElapsedTime() - TIME_SPAN*10);
		AppUI_ResultInit(
			String.Format("{0,0:0.0}", getLeastTime())+App.UI.GetGameMessage(Message.Game_msg.SECONDS),
			getRankingClass(reast_time_save)
		);	
	}
	/// <summary>
	/// The opposite of CountUp: it adds one second of elapsed time, taking a second off the
	/// remaining time, then rebuilds the result the same way.
	/// </summary>
	public void CountDown(){
		setElapsedtime(getElapsedTime() + TIME_SPAN*10);
		AppUI_ResultInit(
			String.Format("{0,0:0.0}", getLeastTime())+App.UI.GetGameMessage(Message.Game_msg.SECONDS),
			getRankingClass(reast_time_save)
		);
	}
	
	
	
	private void OnComplete_StageMove(){
		OverEffectEnabledChange(false);
		deleteStage(getDeleteStage());
		// false keeps the elapsed time, so the clock carries on across stages.
		ActionStart(false);
	}
	
	private void set_posX(GameObject _obj, float _param){
		_obj.transform.localPosition = new Vector3(_param, _obj.transform.localPosition.y, _obj.transform.localPosition.z);
			
	}
	/// <summary>
	/// The new stage follows the tween value and the previous one (STAGE-1) stays NEXT_POS to its
	/// left, so both move together.
	/// </summary>
	private void OnUpdate_ScrollStage(float _param){
		
		set_posX(StageContainer_Obj[getNowStage()], _param);
		set_posX(StageContainer_Obj[getNowStage()-1], _param-NEXT_POS);
	}
	
	
	
	/// <summary>
	/// Also re-enables shooting, which is why the end of the scroll lets the player shoot again.
	/// </summary>
	void deleteStage(int _stage){
		Destroy(StageContainer_Obj[_stage].gameObject);
		SwitchShotEnable(true);
	}
	
	private void SwitchShotEnable(bool _IsShot){
		IsShotOk= _IsShot;
	}
	public bool getIsShotOK(){
		return IsShotOk;
	}
	
	
	
	
	
	/// <summary>
	/// From this call, each beep step is 0.5 s and the last step is 0.1 s, so ActionStart(true)
	/// runs 2.1 s later.
	/// </summary>
	private void StartWaitCountDown(){
		iTweenTimer(0.5f,"CountDown3");
	}
	private void CountDown3(){
		App.Sound.PlaySE("OK", 1.0f);
		Vector3 _ef_pos = new Vector3(0,64,-5);
		gameBase.GetInstance().PlayEffect(_ef_pos, "CountDown3");
		iTweenTimer(0.5f,"CountDown2");
	}
	private void CountDown2(){
		App.Sound.PlaySE("OK", 1.0f);
		Vector3 _ef_pos = new Vector3(0,64,-5);
		gameBase.GetInstance().PlayEffect(_ef_pos, "CountDown2");
		iTweenTimer(0.5f,"CountDown1");
	}
	private void CountDown1(){
		App.Sound.PlaySE("OK", 1.0f);
		Vector3 _ef_pos = new Vector3(0,64,-5);
		gameBase.GetInstance().PlayEffect(_ef_pos, "CountDown1");
		iTweenTimer(0.5f,"CountDownGo");
	}
	private void CountDownGo(){
		Vector3 _ef_pos = new Vector3(0,64,-5);
		gameBase.GetInstance().PlayEffect(_ef_pos, "CountDown0");
		
		iTweenTimer(0.1f,"CountDownFinish");
	}
	private void CountDownFinish(){
		ActionStart(true);
	}

	
	
	
	
	
	
	
	
	/// <summary>
	/// IsNotFirst removes the current stage, stops the last run's tweens and clock and turns the
	/// stage lights back before going back to stage 1. The first call comes from GameInit, where no
	/// stage exists yet.
	/// </summary>
	public void ResetGame(bool IsNotFirst=false){
		
		// Runs on every call, including the first one from GameInit. The effects container is
		// rebuilt empty, which drops any effect still playing.
		setShotCountOnStage(0);
		ShotCountAllStage=0;
		IS_GAMEBASE_PAUSE=false;
		OverEffectEnabledChange(false);
		UIBGEffectEnabledChange(false);
		
		Human_Obj.GetComponent<UISprite>().enabled = true;
		
		Destroy(EffectPanel_Obj);
		
		EffectPanel_Obj			= GameBase_Instantiate(getRootDir()+"Container",	getEffectPanelTransform(), 	0, 0, 0,		1,1,1, 		"Effects");
		
		if(IsNotFirst){
			// A stage still scrolling out, or the last one after an all clear, goes too.
			if(StageContainer_Obj[getDeleteStage()])Destroy(StageContainer_Obj[getDeleteStage()]);
			// After an all clear, STAGE is STAGE_LIMIT+1, which has no container, so the index is
			// clamped to the last stage.
			setDeleteStage(Math.Min(getNowStage(), getStageLimit()));
			deleteStage(getDeleteStage());
			// Stops pending tweens and the clock and sets STAGE back to STAGE_MIN. The status
			// lights are rebuilt so every cleared light is turned back.
			GameBaseParamReset();
			Destroy(GameContainer_Status_Obj);
			StageClearedInit();
		}
		
		setStageVal(ConstGame.STAGE_MIN);
		
		// With STAGE back at the minimum, the new stage is built at x 0 and needs no scroll.
		SetStageObject();

		

		
		MapChip_Obj__MapInit();
		
		
		
		App.Sound.PauseBGM("GAME_00", false);
		App.Sound.PlayBGM("GAME_00", 1.0f);
		
		// The clock starts only at the end of the countdown, through CountDownFinish and
		// ActionStart(true).
		StartWaitCountDown();
		FaderUIEnabledChange(false);
	}
	
	
	/// <summary>
	/// Shared by the countdown, with true to start the clock from zero, and by the end of a stage
	/// scroll, with false to keep the elapsed time. It sets the blocks moving, arms the gun and
	/// restarts the TimeCounter coroutine.
	/// </summary>
	private void ActionStart(bool _timer_reset){
		setShotCountOnStage(0);
		MapChip_Obj__AllMove();
		
		App.Sound.PlaySE("SIREN_02");
		
		SwitchShotEnable(true);
		
		if(Human_Obj)Human_Obj.GetComponent<Human>().AnimationChange((int)Human.CHARA_ANIMATION.GUN_WAIT);
		
		
		TimeCounterInit(_timer_reset);
		
		this.UIButton.GetComponent<BoxCollider>().enabled = true;
	}
	
	/// <summary>
	/// Destroys the effect, status and game containers, hides the status panel, and stops the
	/// tweens and clock through the parameter reset.
	/// </summary>
	public void EndGame(){
		App.Sound.StopBGM("GAME_00", 0.5f);
		Destroy(EffectPanel_Obj);
		Destroy(GameContainer_Status_Obj);
		Destroy(GameContainer_Obj);
		StatusPanelSet(false);
		GameBaseParamReset();
	}
	/// <summary>
	/// GameInit runs ResetGame(false), the first-run path, because the containers it would
	/// otherwise clean up are already destroyed here. Stale array entries test false, so the
	/// map-chip helpers skip them.
	/// </summary>
	public void RetryGame(){
		Destroy(EffectPanel_Obj);
		Destroy(GameContainer_Status_Obj);
		Destroy(GameContainer_Obj);
		GameInit();
	}
	
	private void gameOver(){
		// Set first, so the hit chain, TargetCrash and LaserShotCheck stop at their guards from
		// here on.
		IS_GAMEOVER = true;
		this.UIButton.GetComponent<BoxCollider>().enabled = false;
		IS_GAMEBASE_PAUSE=true;
		IsTimeCountStop=true;
		
		FaderUIEnabledChange(true);
		
		// The fade started just above is also a 3 s tween, so the game-over screen opens as the
		// fade completes.
		iTweenTimer(3.0f,"GameOverAnimation");
		SwitchShotEnable(false);
		MapChip_Obj__AllStop();
		
		TimeText.text = "0";
		
		App.Sound.StopBGM("GAME_00", 0.5f);
		App.Sound.PlaySE("BLAST_01");
		
		Vector3 _ef_pos = new Vector3(0,64,-5);
		PlayEffect(_ef_pos, "GameOverBlasts");
	}
	
	void GameOverAnimation(){
		AppUI_GameOverInit();
	}
	

	
	public bool getIsGameBasePause(){
		return IS_GAMEBASE_PAUSE;
	}
	/// <summary>
	/// Time.timeScale 0 freezes WaitForSeconds in TimeCounter. The coroutine also skips its tick
	/// while IS_GAMEBASE_PAUSE is set.
	/// </summary>
	public void gameBasePause(bool _IsPause){
		IS_GAMEBASE_PAUSE =_IsPause;
		
		if(_IsPause){
			this.UIButton.GetComponent<BoxCollider>().enabled = false;
			
			App.Sound.PlaySE("OK", 0.6f);
			App.Sound.PauseBGM("GAME_00", true);
			
			AppUI_PauseMenuInit();
			
			Time.timeScale = 0;
			
		}else{
			this.UIButton.GetComponent<BoxCollider>().enabled = true;
			
			App.Sound.PlaySE("CANCEL", 0.6f);
			App.Sound.PauseBGM("GAME_00", false);
			Time.timeScale = 1;
		}
	}

	
	
	
	/// <summary>
	/// Both effect spawners parent under the effects container, so ResetGame, EndGame and the end
	/// of the fade clear them. This one places the effect at z -30 at scale 32; PlayEffect uses z 1
	/// at scale 1.
	/// </summary>
	public void effect_bomb(Vector3 _pos, string _effect_name){
		GameBase_Instantiate(getRootDir()+"_Effect/"+_effect_name,	getEffectPanelObjTransform(), 	_pos.x,  _pos.y, -30,		32,32,1, 		"bomb_"+_effect_name);
	}
	public void PlayEffect(Vector3 _pos, string _name){
		GameBase_Instantiate(getRootDir()+"_Effect/"+_name,	getEffectPanelObjTransform(), 	_pos.x,  _pos.y, 1,		1,1,1, 		_name);
	}



	
	/// <summary>
	/// The map-chip helpers act on the current STAGE only and do nothing when that entry is missing
	/// or destroyed.
	/// </summary>
	void MapChip_Obj__MapInit(){
		if(MapChip_Obj[STAGE])MapChip_Obj[STAGE].GetComponent<MapChips>().MapInit();
	}
	void MapChip_Obj__DeleteInit(){
		if(MapChip_Obj[STAGE])MapChip_Obj[STAGE].GetComponent<MapChips>().CrashBlocks();
	}
	void MapChip_Obj__AllStop(){
		if(MapChip_Obj[STAGE])MapChip_Obj[STAGE].GetComponent<MapChips>().StopBlocks();
	}
	void MapChip_Obj__AllMove(){
		if(MapChip_Obj[STAGE])MapChip_Obj[STAGE].GetComponent<MapChips>().MoveBlocks();
	}





	/// <summary>
	/// The callbacks are method names sent to this object, so renaming one of them breaks its step
	/// with no compile error. The ease is linear, so the value moves evenly from _from to _to.
	/// </summary>
	private void iTweenValueTo(float _from, float _to, float _time, string _onUpdate, string _onComplete){
		iTween.ValueTo(
      this.gameObject,
      iTween.Hash(
			"from",			_from,
			"to",				_to,
			"time",			_time,
			"onupdate",	_onUpdate,
			"easeType",	iTween.EaseType.linear,
			"oncomplete",			_onComplete,
			"oncompletetarget",  gameObject
      )
    );
	}

	void OnUpdate_Timer(float _param){
		//nothing
	}
	
	/// <summary>
	/// Used only as a delay: the value runs from 0 to _time over _time seconds and is thrown away.
	/// As a tween on this object, it is cancelled by iTween.Stop in GameBaseParamReset.
	/// </summary>
	private void iTweenTimer (float _time, string _onComplete) {
		iTweenValueTo(0, _time, _time, "OnUpdate_Timer", _onComplete);
	}
	
	
	private void TimeCounterInit(bool _is_timer_reset){
		if(_is_timer_reset)setElapsedtime(0);
		
		// Stopping before starting keeps at most one TimeCounter running. The string form of
		// StopCoroutine matches the string form of StartCoroutine used here.
		StopCoroutine("TimeCounter");
		IsTimeCountStop = false;
		StartCoroutine("TimeCounter");
	}
	
	public float getLimitTime(){
		return LIMIT_TIME;
	}
	/// <summary>
	/// Under 10 s the value is rounded to hundredths, otherwise to tenths; 9.456 gives 9.46 and
	/// 23.46 gives 23.5. The result is then clamped to between 0 and the limit.
	/// </summary>
	private float getLeastTime(){
		float _val=0;
		float _bs = getLeastTimeBasic();
		if(_bs<10){
			_val = Mathf.Round(_bs*100)*0.01f;
		}else{
			_val = Mathf.Round(_bs*10)*0.1f;
		}
		if(_val<=0)_val=0;
		if(_val>=getLimitTime())_val=getLimitTime();
		
		return _val;
	}
	/// <summary>
	/// Raw and unclamped, so it can go below zero or above the limit.
	/// </summary>
	public float getLeastTimeBasic(){
		return getLimitTime() - Elapsed_time;
	}
	private float getElapsedTime(){
		return Elapsed_time;
	}
	/// <summary>
	/// The elapsed time itself is not clamped. The shown text is parsed back, so the saved tenths
	/// match the display: 9.46 remaining shows as "9.5" and is saved as 95.
	/// </summary>
	private void setElapsedtime(float _time){
		
		
		Elapsed_time = _time;
		if(getLeastTime()>0){
			TimeText.text = String.Format("{0,0:0.0}", getLeastTime());
			 float _f = float.Parse(TimeText.text);
			reast_time_save = (int)(_f*10);
		}else{
			TimeText.text = "0";
		}
	}
	private void time_color_change (float _r, float _g, float _b){
		TimeText.GetComponent<TweenColor>().from = new Color(_r, _g, _b,1);
	}
	/// <summary>
	/// Example: 7.3 s falls in band 1. Exactly 10 s also falls in band 1, because the middle test
	/// uses &lt;= 10. Going back to 10 s or more restores only the colour, and the overlay is left
	/// as it is.
	/// </summary>
	private void TimeOverCheck(){
		
		float _time = getLeastTime();
		
		if(_time<=0){
			gameOver();
			return;
		}
		
		if(_time<=5){
			if(TIME_COLOR_MODE!=2){
				App.Sound.PlaySE("SIREN_02");
				TIME_COLOR_MODE=2;
				time_color_change(1.0f, 0.2f, 0.2f);
				OverEffectEnabledChange(true);
			}
		}else if(_time>5 && _time<=10){
			if(TIME_COLOR_MODE!=1){
				App.Sound.PlaySE("SIREN_02");
				TIME_COLOR_MODE=1;
				time_color_change(0.8f, 0.8f, 0.2f);
				OverEffectEnabledChange(true);
			}
		}else if(_time>=10){
			if(TIME_COLOR_MODE!=0){
				TIME_COLOR_MODE=0;
				time_color_change(0.75f,0.9f,0.8f);
			}
		}
	}
	
	/// <summary>
	/// Each tick waits 0.1 s, then checks for time-out before adding 0.1 s, so the game ends on the
	/// tick after the remaining time reaches zero.
	/// </summary>
	private IEnumerator TimeCounter() {
		
		while(!IsTimeCountStop){
			if(!IsTimeCountStop){
				yield return new WaitForSeconds(TIME_SPAN);
				if(!IsTimeCountStop && !getIsGameBasePause() ){
					
					TimeOverCheck();
					
					if(getLeastTime()>0){
						setElapsedtime(getElapsedTime() + TIME_SPAN);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Clamping the elapsed time at zero means recovery never raises the remaining time above the
	/// limit; for example, 0.6 s elapsed with 1.0 s added gives 0 s elapsed, so the full limit
	/// remains.
	/// </summary>
	private void TimeRecovery(float _add){
		float _ElapsedTime = getElapsedTime() - _add;
		
		if(_ElapsedTime <= 0) _ElapsedTime = 0;
		
		setElapsedtime(_ElapsedTime);
	}


	
	
	
	
	
	/// <summary>
	/// The result counter rises only while it is at or below RESULT_COUNT_MAX, so it stops at
	/// RESULT_COUNT_MAX+1. The review prompt opens once it reaches the maximum and the flag is not
	/// yet set. Scores are compared in tenths of a second.
	/// </summary>
	private void AppUI_ResultInit(string _score="", string _rank=""){
		
		bool _is_high_score = false;
		int _new_record = GetNewRecord();
		
		if(CustomSaveData.save_field.resultCount<=CustomSaveData.RESULT_COUNT_MAX)CustomSaveData.save_field.resultCount++;
		if(CustomSaveData.save_field.resultCount>=CustomSaveData.RESULT_COUNT_MAX && !CustomSaveData.save_field.reviewFlag){
			Native.goReview();
			CustomSaveData.save_field.reviewFlag = true;
		}
		  
		if(CustomSaveData.save_field.highScoreTime<_new_record){
			CustomSaveData.save_field.highScoreTime = _new_record;
			_is_high_score = true;
		}
		
		if(CustomSaveData.GetLocalScoreTime()<_new_record){
			CustomSaveData.SetLocalScoreTime(_new_record);
		}
		  
		App.UI.CreateResult(_score, _rank, _is_high_score);
		
		CustomSaveData.Save();
		App.Sound.PlayBGM("GAME_01", 1.0f);
	}
	
	private void AppUI_GameOverInit(){
		App.Sound.PlaySE("RESULT");
		App.UI.GameOver.Open();
	}
	
	private void AppUI_PauseMenuInit(){
		App.UI.PauseMenu.Open();
	}

	
	private void StageClearedInit(){
		GameContainer_Status_Obj 	= GameBase_Instantiate(getRootDir()+"Container",	getStatusPanelTransform(), 	0, 0, 0,		1,1,1, 		"GameContainerStatus");
		// Sized and indexed like the stage arrays, and rebuilt on every reset, so earlier sprite
		// changes are discarded.
		Lights_Obj = new GameObject[STAGE_LIMIT+1];
		for(int _i=ConstGame.STAGE_MIN; _i<=STAGE_LIMIT; _i++){
			// Each light sits 40 units right of the one before; stage 3 sits at x -612 + 120 =
			// -492.
			Vector3 _vec = new Vector3(LIGHTSOBJ_START_POS_X + _i*40, LIGHTSOBJ_START_POS_Y, -20);
			Lights_Obj[_i] = GameBase_Instantiate(getRootDir()+"StageLights",
				getGameContainerStatusObjTransform(), 	_vec.x,  _vec.y, _vec.z,		36,62,-20, 		"StageLights_"+_i);
			if (_i >= getStageLimit()) {
				Lights_Obj[_i].GetComponent<UISprite>().spriteName = "game_stagelast_off";
			}
		}
		
		Lights_Obj[ConstGame.STAGE_MIN].GetComponent<UISprite>().spriteName = "game_stage_on";
	}
	
	/// <summary>
	/// Called with the stage just entered: that light turns on (with the last-stage sprite on the
	/// final stage) and the light at _stage-1 shows as cleared.
	/// </summary>
	private void StageCleared(int _stage){
		if (_stage >= getStageLimit()) {
			if(Lights_Obj[_stage])Lights_Obj[_stage].GetComponent<UISprite>().spriteName = "game_stagelast_on";
		} else {
			if(Lights_Obj[_stage])Lights_Obj[_stage].GetComponent<UISprite>().spriteName = "game_stage_on";
		}
		if(Lights_Obj[_stage-1])Lights_Obj[_stage-1].GetComponent<UISprite>().spriteName = "game_stage_clear";
	}
	
	
	
	public void OverEffectEnabledChange(bool _enabled){
		OverEffect.enabled = _enabled;
		OverEffect.GetComponent<TweenColor>().enabled = _enabled;
	}
	public void UIBGEffectEnabledChange(bool _enabled){
		UIBGEffect.enabled = _enabled;
		UIBGEffect.GetComponent<TweenColor>().enabled = _enabled;
	}
	
	
	
	
	
	/// <summary>
	/// Enabling starts a 3 s fade of the alpha from 0 to 1; disabling makes the fader fully
	/// transparent at once.
	/// </summary>
	private void FaderUIEnabledChange(bool _enabled){
		FaderUI.enabled = _enabled;
		if(_enabled){
			FaderUI_FadeOut();
		} else {
			FaderUI.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		}
	}
	
	private void FaderUI_ResetColor(){
	}
	
	private void FaderUI_FadeOut(){
		iTweenValueTo(0, 1.0f, 3.0f, "OnUpDate_FaderUI_FadeOut", "OnComplete_FaderUI_FadeOut");
	}
	private void OnUpDate_FaderUI_FadeOut(float _param){
		FaderUI.color = new Color(1.0f, 1.0f, 1.0f, _param);
	}
	/// <summary>
	/// At full fade the effects container is destroyed, the fader and overlay are hidden, and the
	/// background effect is turned on.
	/// </summary>
	private void OnComplete_FaderUI_FadeOut(){
		Destroy(EffectPanel_Obj);
		FaderUI.enabled = false;
		OverEffectEnabledChange(false);
		UIBGEffectEnabledChange(true);
	}

	/// <summary>
	/// ResetGame turns the sprite back on.
	/// </summary>
	public void HumanObjOff(){
		Human_Obj.GetComponent<UISprite>().enabled = false;
	}
	
	
	/// <summary>
	/// Each call counts one game and reloads the save data, then hides the status panel and both
	/// overlay effects.
	/// </summary>
	public void FirstParamSet(){

		GameCount ++;
        
            CustomSaveData.Load();
		
		StatusPanelSet(false);
		OverEffectEnabledChange(false);
		UIBGEffectEnabledChange(false);
}

	public void AddRankingViewCount(){
		RankingViewCount ++;
	}

	/// <summary>
	/// Sends the game count and ranking-view count as page views when the app quits.
	/// </summary>
	void OnApplicationQuit() {
		Native.TrackPageView("/G/"+GameCount);
		Native.TrackPageView("/R/"+RankingViewCount);
	}



	/// <summary>
	/// _score is in tenths and is turned into whole seconds by integer division; 234 gives 23. A
	/// score of zero or less counts as 0, which lands in CLASS_000. Each later class covers the
	/// seconds above one RANKNAME bound up to the next, and CLASS_029 covers anything above
	/// RANKNAME_29.
	/// </summary>
	public String getRankingClass(int _score){
		
		String _val = String.Empty;
		int _csc = 0;
		
		if(_score>0)_csc = _score / 10;
		
		if(_csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_1){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_000);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_1 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_2){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_001);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_2 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_3){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_002);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_3 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_4){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_003);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_4 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_5){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_004);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_5 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_6){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_005);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_6 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_7){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_006);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_7 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_8){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_007);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_8 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_9){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_008);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_9 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_10){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_009);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_10 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_11){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_010);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_11 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_12){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_011);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_12 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_13){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_012);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_13 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_14){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_013);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_14 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_15){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_014);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_15 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_16){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_015);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_16 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_17){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_016);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_17 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_18){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_017);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_18 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_19){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_018);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_19 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_20){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_019);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_20 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_21){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_020);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_21 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_22){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_021);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_22 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_23){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_022);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_23 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_24){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_023);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_24 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_25){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_024);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_25 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_26){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_025);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_26 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_27){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_026);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_27 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_28){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_027);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_28 && _csc <= (int)ConstGame.RANKNAME_LV.RANKNAME_29){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_028);
		} else if(_csc > (int)ConstGame.RANKNAME_LV.RANKNAME_29){
			_val = App.UI.GetGameMessage(Message.Game_msg.CLASS_029);
		}else{
			_val = "---";
		}
		return _val;
	}	

}
