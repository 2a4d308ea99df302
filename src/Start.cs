/*
 * Start button: shows DownClick while pressed; a release over it restores UpClick and loads
 * VehicleLevelSelector.
 */
using UnityEngine;

[System.Serializable]
public class Start : MonoBehaviour
{
	public Sprite DownClick;
	public Sprite UpClick;
	
	public void OnMouseDown()
	{		
		GetComponent<SpriteRenderer>().sprite = DownClick;
	}
	
	public void OnMouseUpAsButton()
	{
		GetComponent<SpriteRenderer>().sprite = UpClick;
		
		Application.LoadLevel("VehicleLevelSelector");
		
	
	}
    
}
