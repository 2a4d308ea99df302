/*
 * Fires a copy of the rocket prefab from this object's position and rotation, pushed along its own
 * right.
 */
using UnityEngine;

[System.Serializable]
public class BulletScript : MonoBehaviour
{
	public GameObject rocket;
	public float force;

	public void FireRocket()
	{
		GameObject copy = (GameObject) Instantiate(rocket, transform.position, transform.rotation);
		Vector2 facing = transform.TransformDirection(Vector3.right);
		copy.GetComponent<Rigidbody2D>().AddForce(facing * force);
	}
}
