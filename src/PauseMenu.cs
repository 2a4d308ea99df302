using UnityEngine;
using System.Collections;

/// <summary>
/// Pause button: makes the state that ResumePause undoes.
/// </summary>
[System.Serializable]
public class PauseMenu : MonoBehaviour
{
	private GameObject target1;
	private GameObject target2;
	private GameObject target3;
	private GameObject target4;
	public bool isPause;
	public GameObject testObject1;
	public Sprite DownClick;
	public Sprite UpClick;
	public IEnumerator Start()
	{
		// Waits 0.1 s so the spawned vehicle's tagged objects exist before the lookup.
		yield return new WaitForSeconds(0.1f);
		target1 = GameObject.FindWithTag("Shell");
		target2 = GameObject.FindWithTag("Bullet");
		target3 = GameObject.FindWithTag("Muzzle");
		target4 = GameObject.FindWithTag("Player");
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

		target1.SetActive(false);
		target2.SetActive(false);
		target3.SetActive(false);

		target4.GetComponent<AudioSource>().enabled = false;

		testObject1.SetActive(true);
	}
}
