/*
 * Keeps the attached GameObject alive when a new scene loads.
 */
using UnityEngine;

[System.Serializable]
public class DontDestroyOnLoad : MonoBehaviour {
	
	
	public void Awake () {
		
		Object.DontDestroyOnLoad(transform.gameObject);
	
	}
	
	
}
