using UnityEngine;
using System.Collections;

/// <summary>
/// Pause button: makes the state that ResumePause undoes.
/// </summary>
[System.Serializable]
public class PauseMenu : MonoBehaviour
{
	private GameObject shell;
	private GameObject bullet;
	private GameObject muzzle;
	private GameObject player;
	public bool isPause;
	public GameObject testObject1;
	public Sprite DownClick;
	public Sprite UpClick;
	public IEnumerator Start()
	{
		// Waits 0.1 s so the spawned vehicle's tagged objects exist before the lookup.
		yield return new WaitForSeconds(0.1f);
		shell = GameObject.FindWithTag("Shell");
		bullet = GameObject.FindWithTag("Bullet");
		muzzle = GameObject.FindWithTag("Muzzle");
		player = GameObject.FindWithTag("Player");
	}

	public void OnMouseDown()
	{
		GetComponent<SpriteRenderer>().sprite = DownClick;
	}
	public void OnMouseUp()
	{
		GetComponent<SpriteRenderer>().sprite = UpClick;

		isPause = true;

		Time.timeScale = 0f;

		shell.SetActive(false);
		bullet.SetActive(false);
		muzzle.SetActive(false);

		player.GetComponent<AudioSource>().enabled = false;

		testObject1.SetActive(true);
	}
}
