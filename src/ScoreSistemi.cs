/*
 * Keeps the coin score in a static field that other scripts read and change, loads it from
 * PlayerPrefs at start and writes it to the UI text every frame. ScoreEkle needs managergame,
 * which Start sets.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScoreSistemi : MonoBehaviour
{
	public static int myScore;
	public Text ScoreText;
	public static Manager_Game managergame;

	public float native_width = 1920;
	public float native_height = 1200;
	public int LeftRight = 4;
	public int UpDown1 = 4;
	public int ForwardBackward = 4;
	public int UpDown2 = 4;

	// Use this for initialization
	void Start ()
	{
		ScoreText=GameObject.Find("Canvas_UI/Score_Text").GetComponent<Text>();
		// GetInt returns 0 when no coin value has been saved yet.
		myScore = PlayerPrefs.GetInt("Coin");
		managergame = GameObject.Find("Canvas_UI").GetComponent<Manager_Game>();

	}

	public static void ScoreEkle(){
		managergame.AddOnePoint();
		// Each coin adds 10, for example 40 becomes 50, and the total is saved at once.
		myScore = myScore + 10;
		PlayerPrefs.SetInt("Coin", myScore);
	}
	
	// Update is called once per frame
	void Update () 
	{
		ScoreText.text = string.Empty + myScore;
	}
		
}
