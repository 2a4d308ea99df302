using UnityEngine;

public class MotorController : MonoBehaviour {

	public Transform car;
	public Transform fwheel;
	public Transform bwheel;
	public float power;
	public int reverse;
	public int zoom = 30;
	public int normal = 15;
	public float smooth = 5f;
	public float distToGround = 1f;
	public bool on_roof;
	public bool isgrounded;
	public Transform raycast;
	public bool isRaycastDebug;
	public float maxSpeed = 200f;
	public float Rotation = 750f;
	public static bool ilerle;
	public static bool Geri;

	private Vector2 max;
	private float distance;
	private Vector2 force;
	private Vector3 trigfunction;

	void Awake() {
		Time.timeScale = 1f;
	}

	
	
	// Use this for initialization
	void Start () {
		max.Set (8f, 8f);

		
	}

		// Update is called once per frame
		void Update () {

		if (isRaycastDebug) {
			Debug.DrawRay(raycast.position, -Vector2.up * distToGround, Color.red);
		}
		RaycastHit2D hit = Physics2D.Raycast (raycast.position, -Vector2.up, distToGround);
		// This is negative when the hit lies below the body. Grounded needs the hit more than 1
		// unit below; a miss gives 0, so the car counts as airborne.
		distance = hit.collider != null ? hit.point.y - transform.position.y : 0f;
			// This is the car's right axis in world space. It gives the drive force direction, and
			// its x turns negative once the car tips past vertical.
			trigfunction = car.TransformDirection (Vector3.right);
			force.Set (trigfunction.x, trigfunction.y);

			// At exactly 0 for x, or exactly -1 for distance, neither flag changes and the
			// previous frame's state stays.
			if (trigfunction.x < 0f) {
				on_roof = true;
			}
			if (trigfunction.x > 0f) {
				on_roof = false;
			}
			if (distance < -1f) {
				isgrounded = true;
			} 
			if (distance > -1f) {
				isgrounded = false;
			}

		//Ileri
		if (ilerle){
			if (isgrounded && !on_roof) {
				GetComponent<Rigidbody2D> ().AddForce (force * power);
				GetComponent<Rigidbody2D> ().AddTorque (4f * power);
				Camera.main.orthographicSize = Mathf.Lerp (Camera.main.orthographicSize, zoom, Time.deltaTime * smooth);
			}
			else {
				Camera.main.orthographicSize = Mathf.Lerp (Camera.main.orthographicSize, normal, Time.deltaTime * smooth);
			}
		}
		//Geri
			if(Geri){
				if (isgrounded && !on_roof) {
					GetComponent<Rigidbody2D> ().AddForce (force * -reverse);
				}
				else{
					Camera.main.orthographicSize = Mathf.Lerp (Camera.main.orthographicSize, normal, Time.deltaTime * smooth);
				}
			}


			// This overwrites zoom every frame, so the inspector value only counts on the first
			// frame. Airborne, holding S pulls the camera out toward 400.
			if (isgrounded) {
			zoom = normal;
			}

			if(!isgrounded) {
				zoom = 400;
			}

		//Geri
			if (Input.GetKey(KeyCode.S)) {
			GetComponent<Rigidbody2D> ().AddForce (force * -reverse);
			Camera.main.orthographicSize = Mathf.Lerp (Camera.main.orthographicSize, zoom, Time.deltaTime * smooth);
			}
			else {
			Camera.main.orthographicSize = Mathf.Lerp (Camera.main.orthographicSize, normal, Time.deltaTime * smooth);
			}

		//Arkaya Kayit
			if (!isgrounded) {
			if (Input.GetKey (KeyCode.A)) {

					GetComponent<Rigidbody2D> ().AddTorque (Rotation);
				}
			}
		//Ilerye Kayit
			if (!isgrounded) {
				if (Input.GetKey (KeyCode.D)) {

					GetComponent<Rigidbody2D> ().AddTorque (-Rotation);
				}
			}
			//Tepeden Geri Donme
			if(on_roof){
				// GetKeyDown fires once per press. Translate uses local axes by default; on the
				// roof the body's down points away from the ground, so the lift goes along it.
				if(Input.GetKeyDown(KeyCode.R)){
					transform.Translate (0, -3, 0);
				}
			}
		
	}
	/// <summary>
	/// These static flags serve the on-screen buttons and stay set until the matching release call.
	/// </summary>
	public static void git(){
		ilerle = true;
	}
	public static void dur(){
		ilerle = false;
	}
	public static void gerigit_true(){
		Geri = true;
	}	
	public static void gerigit_false(){
		Geri = false;
	}

}
