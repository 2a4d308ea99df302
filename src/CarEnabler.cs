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

        // CarSpawner is enabled once the level is loaded, so its Start spawns the vehicle there.
        while (!async.isDone)
        {
            yield return null;
        }
        objectWithOtherScript.GetComponent<CarSpawner>().enabled = true;
    }
	
}
