using UnityEngine;

public class GameButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnNGUIButton_Shot() {
		// Shots are ignored while paused or while the game says a shot is not allowed.
		if( Singleton<gameBase>.GetInstance().getIsShotOK() && !Singleton<gameBase>.GetInstance().getIsGameBasePause() ){
			Singleton<gameBase>.GetInstance().LaserShotCheck();	//ショット判定
		}
	}
	
	void OnNGUIButton_Pause(){
		// Guard stops a second pause request while already paused.
		if( !Singleton<gameBase>.GetInstance().getIsGameBasePause() ){
			Singleton<gameBase>.GetInstance().gameBasePause( true );
		}
	}

}
