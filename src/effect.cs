using UnityEngine;
using System.Collections;

public class effect : MonoBehaviour {
	public float DestroyTime;
	// Use this for initialization
	void Start () {
		StartCoroutine("OutCheck");
	}
	//------------------------------------------------------------------------------------------
	void Update () {}
	//------------------------------------------------------------------------------------------
	private IEnumerator OutCheck()
	{
		// The timer starts in Start, so DestroyTime is measured from the first frame, not from
		// Instantiate. A value of 0 or less removes the effect after one frame.
		yield return new WaitForSeconds(DestroyTime);
		Destroy(gameObject);
	}
	/// <summary>
	/// Called from an animation event; hands the call on to gameBase.
	/// </summary>
	public void HumanObjOff()
	{
		Singleton<gameBase>.GetInstance().HumanObjOff();
	}
}
