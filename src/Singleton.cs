using UnityEngine;

/// <summary>
/// Base of a behaviour that the scene holds once.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;

	// Found in the scene on the first call, and again once that instance is destroyed.
	public static T GetInstance(){
		if(instance == null){
			instance = (T)FindObjectOfType(typeof(T));
		}
		return instance;
	}
}
