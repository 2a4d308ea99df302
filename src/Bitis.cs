/*
 * When the player enters this trigger, the player object is destroyed at once. After one second
 * the score object is removed and the star menu is shown, and after two seconds stars are awarded
 * from ScoreSistemi.myScore. Each star tier schedules the next one a second later only when the
 * score reaches that tier's threshold, and the three flags keep only the latest tier.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bitis : MonoBehaviour
{
	public GameObject scoresys;
	public GameObject target;
	public GameObject StarMenu;
	public GameObject Star1;
	public GameObject Star2;
	public GameObject Star3;
	public bool is1star = false;
	public bool is2star = false;
	public bool is3star = false;


	// Use this for initialization
	void Start () 
	{
		target = GameObject.FindWithTag("Player");
	}
	
	
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Player"){
			// Invoke looks methods up by name, so renaming Finish or yildiz1 means changing these
			// strings too.
			Invoke("Finish", 1f);
			Invoke("yildiz1", 2f);
			Destroy(other.gameObject);
		}
	}

	
	void Finish ()
	{
		Destroy(scoresys);
		StarMenu.SetActive(true);
		Debug.Log("Finished!!!");
		
	}

	void yildiz1 ()
	{
		Debug.Log("yildiz1");
		if(ScoreSistemi.myScore >= 50)
		{
			Debug.Log("1 Stars");
			is3star = false;
			is2star = false;
			is1star = true;
			Star1.SetActive(true);
			Star2.SetActive(false);
			Star3.SetActive(false);
		}
		// A score of 120 shows one star at two seconds and two at three seconds, while a score
		// below 50 shows none.
		if(ScoreSistemi.myScore >= 100){Invoke("yildiz2", 1f);}
	}

	void yildiz2 ()
	{
		Debug.Log("2 Stars");
		is3star = false;
		is2star = true;
		is1star = false;
		Star1.SetActive(true);
		Star2.SetActive(true);
		Star3.SetActive(false);
		if(ScoreSistemi.myScore >= 150){Invoke("yildiz3", 1f);}
	}

	void yildiz3 ()
	{
		Debug.Log("3 Stars");
		is3star = true;
		is1star = false;
		is2star = false;
		Star1.SetActive(true);
		Star2.SetActive(true);
		Star3.SetActive(true);
	}
}
