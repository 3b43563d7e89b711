/*
 * Pauses and resumes a moving block's animation together with an optional child, and spawns a
 * blast effect with a sound at the block's current position.
 */
using UnityEngine;

public class BlockControll : MonoBehaviour {

	public GameObject moveBlock;
	public GameObject child;
	public float Height;
	public float Width;
	public float MoveSpeed;
	
	public string commente;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void animation_stop(){
		// Zero speed freezes the default clip where it is; animation_play resumes it at MoveSpeed.
		moveBlock.animation[moveBlock.animation.clip.name].speed = 0.0f;
		if( child != null ){
			child.gameObject.animation[child.gameObject.animation.clip.name].speed = 0.0f;
		}
	}
	
	public void animation_play(){
		moveBlock.animation[moveBlock.animation.clip.name].speed = MoveSpeed;
		if( child != null ){
			child.gameObject.animation[child.gameObject.animation.clip.name].speed = MoveSpeed;
		}
	}

	public void moveblock_blast(){
		Vector3 tmpOffset_pos = new Vector3( 
			( base.gameObject.transform.localPosition.x ),
			( base.gameObject.transform.localPosition.y + moveBlock.transform.localPosition.y ),
			( base.gameObject.transform.localPosition.z )
		);
		
		// Shifts half a block right and half down: local (100, 50, 0), moveBlock y 20, Width 64,
		// Height 32 gives (132, 54, 0).
		Vector3 effect_pos = new Vector3( tmpOffset_pos.x + (Width*0.5f), tmpOffset_pos.y - (Height*0.5f), tmpOffset_pos.z );
		
		Singleton<gameBase>.GetInstance().effect_bomb( effect_pos, "BlockBlast3" );
		App.Sound.PlaySE("ITEM", -1.0f, 0f, false);
	}
}
