/*
 * Records the vehicle choice on click: each of the four Inspector flags that is true plays
 * "VehSelected" on its own target and sets the matching CarSpawner flag. Each flag that is false
 * clears its counterpart, so a later CarSpawner Start spawns only flagged vehicles.
 */
using UnityEngine;

[System.Serializable]
public class CarChooser : MonoBehaviour {
	
	////VARIABLES TO CHOOSE CAR
	public Transform objectWithOtherScript;
	
	public GameObject target, target1 , target2 ,target3;
	
	public bool is4x4;
	public bool isSport;
	public bool isSuperSport;
	public bool isBike;
	
	/// <summary>
	/// Several flags may be true on one object, and then several CarSpawner flags end up set.
	/// </summary>
	public void OnMouseUp(){
		
	if(is4x4){
		
	target.GetComponent<Animation>().Play("VehSelected");
		
	objectWithOtherScript.GetComponent<CarSpawner>().isVehOne = true;

	}
	else objectWithOtherScript.GetComponent<CarSpawner>().isVehOne = false;
	 
	if(isSport){
		
	target1.GetComponent<Animation>().Play("VehSelected");
		
	objectWithOtherScript.GetComponent<CarSpawner>().isVehTwo = true;

	}else objectWithOtherScript.GetComponent<CarSpawner>().isVehTwo = false;
	 
	if(isSuperSport){
		
	target2.GetComponent<Animation>().Play("VehSelected");
		
	objectWithOtherScript.GetComponent<CarSpawner>().isVehThree = true;

	}else objectWithOtherScript.GetComponent<CarSpawner>().isVehThree = false;
	 
	if(isBike){
		
	target3.GetComponent<Animation>().Play("VehSelected");

	objectWithOtherScript.GetComponent<CarSpawner>().isVehFour = true;

	}	
	else objectWithOtherScript.GetComponent<CarSpawner>().isVehFour = false;
		
	}
	
	
}
