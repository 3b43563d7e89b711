/*
 * Lets another object destroy this target, playing the TargetBlast effect at its local position
 * first.
 */
using UnityEngine;

public class Target : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	//------------------------------------------------------------------------------------------
	void Update () {}
	//------------------------------------------------------------------------------------------
	public void Crushtarget()
	{
		// The effect uses the local position, so it lands correctly only if gameBase places
		// effects in the same parent space.
		Singleton<gameBase>.GetInstance().PlayEffect(gameObject.transform.localPosition,"TargetBlast");
		Destroy(gameObject);
	}
	//------------------------------------------------------------------------------------------
}
