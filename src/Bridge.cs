using UnityEngine;

public class Bridge : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Effect plays at the bridge piece's local position as each one is created.
		Singleton<gameBase>.GetInstance().PlayEffect( base.gameObject.transform.localPosition, "BridgeInit" );
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
