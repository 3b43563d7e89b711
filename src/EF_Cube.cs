using UnityEngine;

public class EF_Cube : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Spins to 900 degrees on Y within one second at constant speed.
		iTween.RotateTo(base.gameObject, iTween.Hash("y", 900f, "time", 1.0f, "easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
