using UnityEngine;
using System.Collections;

/// <summary>
/// Resume button: restores the paused game, so the tagged objects must exist and isNoTarget must be
/// true before it is clicked.
/// </summary>
[System.Serializable]
public class ResumePause : MonoBehaviour
{
	private GameObject target1;
	private GameObject target2;
	private GameObject target3;
	private GameObject target4;
	public bool isNoTarget;
	public GameObject testObject;
	public GameObject testObject1;
	public Sprite DownClick;
	public Sprite UpClick;
	public IEnumerator Start()
	{
		// Waits 0.1 s so the spawned vehicle's tagged objects exist before the lookup; if
		// isNoTarget is false the targets stay null.
		yield return new WaitForSeconds(0.1f);	
		if(isNoTarget){			
		target1 = GameObject.FindWithTag("Shell");		
		target2 = GameObject.FindWithTag("Bullet");
		target3 = GameObject.FindWithTag("Muzzle");	
		target4 = GameObject.FindWithTag("Player");	
		}
	}
	
	public void OnMouseDown()
	{		
		GetComponent<SpriteRenderer>().sprite = DownClick;
	}
    public void OnMouseUp() 
	{
		
		GetComponent<SpriteRenderer>().sprite = UpClick;
		
		testObject.GetComponent<PauseMenu>().isPause = false;
		
		// Timescale 1 restarts physics and coroutine timers that pause froze at 0.
		Time.timeScale = 1f;
		
		target1.SetActive(true);
		target2.SetActive(true);
		target3.SetActive(true);
			
		target4.GetComponent<AudioSource>().enabled = true;
		
		testObject1.SetActive(false);
	
	}
   
}
