/*
 * Spawns the named effect at a random point through gameBase.effect_bomb every 0.1 seconds,
 * without end, until the object is destroyed or deactivated.
 */
using UnityEngine;
using System.Collections;

public class RandomBlasts : MonoBehaviour {

	public string m_effect_name;
	void Start () {
		// The loop begins when the object first becomes active.
		StartCoroutine ("EffectInit");
	}
	//-------------------------
	void Update () {}
	//-------------------------
	IEnumerator EffectInit()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.1f);
			float fx = Random.Range(-480.0f,640.0f) ;
			float fy = Random.Range(-320.0f,480.0f) ;
			Vector3 ef_pos = new Vector3(fx,fy,-5.0f);
			Singleton<gameBase>.GetInstance().effect_bomb(ef_pos , m_effect_name);
		}
	}

	//-------------------------

}
