/*
 * Fire button: after a 0.1 second delay it finds the shell, bullet and muzzle flash by tag. A
 * release over the button calls FireRocket on both projectiles and shows the flash renderer.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class VehicleShootButton : MonoBehaviour {
	
	public Sprite DownClick;
	public Sprite UpClick;
	
	public GameObject testObject;
	public GameObject testObject1;
	public Renderer flash;

	public IEnumerator Start()
	{
		yield return new WaitForSeconds(0.1f);

			testObject = GameObject.FindWithTag("Shell");
			testObject1 = GameObject.FindWithTag("Bullet");
				
		    // The null-conditional leaves flash null when no Muzzle-tagged object exists.
		    flash = GameObject.FindWithTag("Muzzle")?.GetComponent<Renderer>();
	}
	
	public void OnMouseDown()
	{		
		GetComponent<SpriteRenderer>().sprite = DownClick;
	}
	
	public void OnMouseUpAsButton()
	{
		
		testObject.GetComponent<BulletScript>().FireRocket();
		testObject1.GetComponent<BulletScript>().FireRocket();
		
		GetComponent<SpriteRenderer>().sprite = UpClick;
		
		flash.GetComponent<Renderer>().enabled = true;
		
	}
    
}
