/*
 * Button that, on a release over itself, plays the fade-out on target and the fade-in on target1,
 * switching from vehicle to level selection.
 */
using UnityEngine;

[System.Serializable]
public class VehicleSelectionFade : MonoBehaviour
{
	public Sprite DownClick;
	public Sprite UpClick;
	
	public GameObject target, target1;
	
	public void OnMouseDown()
	{		
		GetComponent<SpriteRenderer>().sprite = DownClick;
	}
	
	public void OnMouseUpAsButton()
	{
		GetComponent<SpriteRenderer>().sprite = UpClick;
		
		target.GetComponent<Animation>().Play("VehicleSelFadeOut");
		target1.GetComponent<Animation>().Play("LevelSelFadeIn");
		
	
	}
    
}
