/*
 * Builds a bridge from a coroutine launched in Start, which instantiates fourteen Bridge prefabs
 * one at a time as children.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BridgeController : MonoBehaviour {
	
	private const int BRIDGE_CHILD = 14;	//橋全体のオブジェクト
	
	private GameObject[] MapChip_Obj;	

	private float base_pos = 448;	//橋の作成を始める原点

	// Use this for initialization
	void Start () {
		base.StartCoroutine( "BridgeMake" );
	}
	
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void ChipMake( int _i, float _y, float _x, string _name ){
		MapChip_Obj[_i] = (GameObject)Instantiate (Resources.Load (ConstGame.PREFABS_ROOTDIR+"Bridge"));
		MapChip_Obj[_i].transform.parent = base.gameObject.transform;
		// Chips run leftward from base_pos in 64-unit steps at height 60: chip 0 sits at x 448 and
		// chip 13 at x -384.
		MapChip_Obj[_i].transform.localPosition = new Vector3( base_pos - _x, _y, 0.0f );
		MapChip_Obj[_i].transform.localScale = new Vector3( 64, 32, 1 );
		MapChip_Obj[_i].name = _name;
	}
	
	private IEnumerator BridgeMake(){
		
		//最初に場所の確保
		MapChip_Obj = new GameObject[BRIDGE_CHILD];
		
		for( int i=0 ; i < BRIDGE_CHILD ; i++){
			// The wait comes before each chip, so even the first one appears after 0.02 seconds
			// and the chips show up one by one.
			yield return new WaitForSeconds(0.02f);
			ChipMake(i, 60, 64*i, "Bridge_"+i );		
		}
	}

}
