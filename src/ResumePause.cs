/*
 * Resume button: it caches the tagged shell, bullet, muzzle and player after a short delay. On
 * release it clears PauseMenu.isPause, restores time scale 1, reactivates those objects,
 * re-enables the player's audio and hides testObject1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ResumePause : MonoBehaviour
{
	private GameObject shell;
	private GameObject bullet;
	private GameObject muzzle;
	private GameObject player;
	public bool isNoTarget;
	public GameObject testObject;
	public GameObject testObject1;
	public Sprite DownClick;
	public Sprite UpClick;
	public IEnumerator Start()
	{
		// WaitForSeconds uses scaled time, so this lookup does not complete while Time.timeScale
		// is 0.
		yield return new WaitForSeconds(0.1f);	
		if(isNoTarget){			
		shell = GameObject.FindWithTag("Shell");		
		bullet = GameObject.FindWithTag("Bullet");
		muzzle = GameObject.FindWithTag("Muzzle");	
		player = GameObject.FindWithTag("Player");	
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
		
		Time.timeScale = 1f;
		
		shell.SetActive(true);
		bullet.SetActive(true);
		muzzle.SetActive(true);
			
		player.GetComponent<AudioSource>().enabled = true;
		
		testObject1.SetActive(false);
	
	}
   
}
