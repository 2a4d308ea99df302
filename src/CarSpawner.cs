/*
 * Keeps the spawner alive across scene loads and, in Start, instantiates each prefab whose flag is
 * set, at theSpawn's position with this object's own rotation.
 */
using UnityEngine;

[System.Serializable]
public class CarSpawner : MonoBehaviour {
	
	public GameObject VehOne;	
	public GameObject VehTwo;	
	public GameObject VehThree;	
	public GameObject VehFour;	
	
	public Transform theSpawn;
	
	public bool isVehOne;
	public bool isVehTwo;
	public bool isVehThree;
	public bool isVehFour;
		
	public void Awake() {
		
		DontDestroyOnLoad(transform.gameObject);
		
	}
	
	/// <summary>
	/// Start runs once, on the first enabled frame, so the flags must be set before enabling; zero
	/// to four vehicles can spawn.
	/// </summary>
	public void Start() {
		
		if(isVehOne) LoadVeh1();
		
		if(isVehTwo) LoadVeh2();
		
		if(isVehThree) LoadVeh3();
		
		if(isVehFour) LoadVeh4();
		
	}
	
	public void LoadVeh1() {
		
		GameObject.Instantiate(VehOne, theSpawn.transform.position, transform.rotation);
	}
	
	public void LoadVeh2() {
		
		GameObject.Instantiate(VehTwo, theSpawn.transform.position, transform.rotation);
	}
	public void LoadVeh3() {
		
		GameObject.Instantiate(VehThree, theSpawn.transform.position, transform.rotation);
	}
	public void LoadVeh4() {
		
		GameObject.Instantiate(VehFour, theSpawn.transform.position, transform.rotation);
	}
	
	
}
