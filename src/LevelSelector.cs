/*
 * Level button that survives scene loads: on click it shows the levelasync indicator, loads the
 * flagged level asynchronously, then enables CarSpawner so its Start spawns the chosen vehicle in
 * the new scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelSelector : MonoBehaviour {
	
	public bool isLevelOne;
	public bool isLevelTwo;
	
	public Transform LevelSel;

	public Transform objectWithOtherScript;

	public void Awake(){
		DontDestroyOnLoad(transform.gameObject);
		
	}
	
	public Transform levelasync; 
	
	public IEnumerator LoadLevelWithProgress(string levelToLoad)
    {
        levelasync.gameObject.SetActive(true);

        AsyncOperation async = Application.LoadLevelAsync(levelToLoad);

        while (!async.isDone)
        {
            print("%: " + async.progress);
            yield return null;
        }
    }
	
	/// <summary>
	/// Unity runs this OnMouseUp as a coroutine, so CarSpawner is enabled only after the load
	/// finishes; if both flags are true, Level 2 loads after Level 1.
	/// </summary>
	public IEnumerator OnMouseUp()
	{
		if(isLevelOne){
		print("Loading complete");
        yield return StartCoroutine(LoadLevelWithProgress("Level 1"));
		objectWithOtherScript.GetComponent<CarSpawner>().enabled = true;
		LevelSel.gameObject.SetActive(true);
		}
		if(isLevelTwo){
		print("Loading complete");
        yield return StartCoroutine(LoadLevelWithProgress("Level 2"));
		objectWithOtherScript.GetComponent<CarSpawner>().enabled = true;
		LevelSel.gameObject.SetActive(true);
		}
		
		
	}
}
