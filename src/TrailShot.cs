/*
 * Holds an end point and jumps the object's local position there on request, and LaserFinish
 * removes the object. SetEndPosition must come before MoveEndPosition, or the object moves to the
 * zero vector.
 */
using UnityEngine;

public class TrailShot : MonoBehaviour {
	/// <summary>
	/// This is in parent-local coordinates, since MoveEndPosition assigns it to localPosition.
	/// </summary>
	private Vector3 end_pos;
	//------------------------------------------------------------------------------------------
	public void SetEndPosition(Vector3 _pos)
	{ 	end_pos = _pos; }
	//------------------------------------------------------------------------------------------
	public void MoveEndPosition()
	{ gameObject.transform.localPosition = end_pos	;}
	//------------------------------------------------------------------------------------------
	void Start () {
	}
	//------------------------------------------------------------------------------------------
	void Update () {}

	//------------------------------------------------------------------------------------------
	public void LaserFinish()
	{
		Destroy(gameObject);
	}
	//------------------------------------------------------------------------------------------
}
