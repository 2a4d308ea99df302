using UnityEngine;
using System.Collections;

[System.Serializable]
public class CarEnabler : MonoBehaviour {
	
	
	public Transform objectWithOtherScript;
	
	/// <summary>
	/// Kept across scene loads so the coroutine survives the scene it starts.
	/// </summary>
	public void Awake() {
		DontDestroyOnLoad(transform.gameObject);
	
	
	}
	
	public Transform levelasync; 
	
	public IEnumerator LoadLevelWithProgress(string levelToLoad)
    {
        levelasync.gameObject.SetActive(true);

        AsyncOperation async = Application.LoadLevelAsync(levelToLoad);

        // Re-enables CarSpawner each frame while loading; no frames run if the load finishes at
        // once.
        while (!async.isDone)
        {
			((CarSpawner) objectWithOtherScript.GetComponent(typeof(CarSpawner))).enabled = true;
            yield return null;
        }
    }
	
}
