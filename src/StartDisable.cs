/*
 * Deactivates target1 a tenth of a second after this component starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StartDisable : MonoBehaviour
{
	public GameObject target1;
	public IEnumerator Start()
	{		
		yield return new WaitForSeconds(0.1f);
		
		target1.SetActive(false);  
	}
}
