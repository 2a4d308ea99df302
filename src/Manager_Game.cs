/*
 * Counts points; AddOnePoint raises the public total by one.
 */
using UnityEngine;

public class Manager_Game : MonoBehaviour
{
	public int points;

	public void AddOnePoint()
	{
		points++;
	}
}
