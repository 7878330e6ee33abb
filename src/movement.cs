using UnityEngine;


public class movement : MonoBehaviour {
	
	public Transform target;
	public GameObject facing;
	public GameObject goMessage;
	public float speed = 1f;
	public float wait = 4f;
	public float goWait = 2f;
	private bool canJump = true;
	private bool goingLeft, goingRight, goingForward, goingBackward;
	
	// Use this for initialization
	void Start () {
		// Faces the target once, at Start.
		transform.LookAt(target);
	}
	
	void Update(){
		//Check if the player wants to pause the game
		if(Input.GetButtonDown("Pause")){
			// Pause freezes deltaTime, so every countdown in this method stops too.
			if(Time.timeScale != 0){
				Time.timeScale = 0;
			}
			else{
				Time.timeScale = 1;
			}
		}
		//Check if the player wants to leave the level
		if(Time.timeScale == 0 && Input.GetButtonDown("Quit")){
			// The music player survives scene loads, so it is destroyed here before going back to
			// scene 0.
			Destroy(GameObject.FindGameObjectWithTag("musicPlayer"));
			Time.timeScale = 1;
			Screen.showCursor = true;
			Application.LoadLevel(0);
		}
		//Check if the wait time has ended
		if(wait > 0){
			// On scenes 0 and 19 the wait never counts down, so the player can never move there.
			if(Application.loadedLevel != 0 && Application.loadedLevel != 19){
				wait -= Time.deltaTime;
			}
		}
		else{
			//Check go time
			if(goWait > 0){
				goWait -= Time.deltaTime;
				if(goMessage == null){
					goMessage = GameObject.Find("Go!");
				}
				//Some levels name the message object 'Go' instead of 'Go!'
				if(goMessage == null){
					goMessage = GameObject.Find("Go");
				}
				//Display 'Go!' graphic
				goMessage.GetComponent<MeshRenderer>().enabled = true;
			}
			else{
				//Hide 'Go!' graphic
				if(goMessage == null){
					goMessage = GameObject.Find("Go!");
				}
				//Some levels name the message object 'Go' instead of 'Go!'
				if(goMessage == null){
					goMessage = GameObject.Find("Go");
				}
				goMessage.GetComponent<MeshRenderer>().enabled = false;
			}
			//Check if the player is frozen
			if(gameObject.constantForce != null && !gameObject.constantForce.enabled){
				gameObject.constantForce.enabled = true;
			}
			// Each axis sets two flags that cannot both be true, so opposite directions cancel
			// cleanly.
			if(Input.GetAxis("Vertical") > 0){
				goingForward = true;
			}
			else if(Input.GetAxis("Vertical") <= 0){
				goingForward = false;
			}
			if(Input.GetAxis("Horizontal") < 0){
				goingLeft = true;
			}
			else if(Input.GetAxis("Horizontal") >= 0){
				goingLeft = false;
			}
			if(Input.GetAxis("Vertical") < 0){
				goingBackward = true;
			}
			else if(Input.GetAxis("Vertical") >= 0){
				goingBackward = false;
			}
			if(Input.GetAxis("Horizontal") > 0){
				goingRight = true;
			}
			else if(Input.GetAxis("Horizontal") <= 0){
				goingRight = false;
			}
			// canJump is cleared at once, so a held button jumps only once until the next
			// collision.
			if(Input.GetButtonDown("Jump") && canJump){
				//Piggy jumps higher than minimus so that it can overcome coding specific to minimus
				if(gameObject.name == "Diminus"){
					// This is plain force, so it scales with mass: 7500 for Diminus and 3000 for
					// others.
					rigidbody.AddForce(new Vector3(0, 1, 0) * 7500);
				}
				else{
					rigidbody.AddForce(new Vector3(0, 1, 0) * 3000);
				}
				canJump = false;
			}
			if(goingLeft){
				if(facing == null){
					// The direction object is looked up by name once and then cached. The scene
					// must contain "Movement".
					facing = GameObject.Find("Movement");
				}
				// Moves directly along the view axes and also spins the ball so it looks like it
				// is rolling. Torque works around the perpendicular axis.
				gameObject.transform.Translate(facing.transform.right * -1 * Time.deltaTime * speed, Space.World);
				//Piggy adds less force when going a certain direction than minimus due to weight
				if(gameObject.name == "Diminus"){
					gameObject.rigidbody.AddTorque(facing.transform.forward * Time.deltaTime * 5.5f * speed, ForceMode.VelocityChange);
				}
				else{
					gameObject.rigidbody.AddTorque(facing.transform.forward * Time.deltaTime * 10 * speed, ForceMode.VelocityChange);
				}
			}
			if(goingRight){
				if(facing == null){
					facing = GameObject.Find("Movement");
				}
				gameObject.transform.Translate(facing.transform.right * Time.deltaTime * speed, Space.World);
				//Piggy adds less force when going a certain direction than minimus due to weight
				if(gameObject.name == "Diminus"){
					gameObject.rigidbody.AddTorque(facing.transform.forward * -1 * Time.deltaTime * 5.5f * speed, ForceMode.VelocityChange);
				}
				else{
					gameObject.rigidbody.AddTorque(facing.transform.forward * -1 * Time.deltaTime * 10 * speed, ForceMode.VelocityChange);
				}
			}
			if(goingForward){
				if(facing == null){
					facing = GameObject.Find("Movement");
				}
				gameObject.transform.Translate(facing.transform.forward * Time.deltaTime * speed, Space.World);
				//Piggy adds less force when going a certain direction than minimus due to weight
				if(gameObject.name == "Diminus"){
					gameObject.rigidbody.AddTorque(facing.transform.right * Time.deltaTime * 5.5f * speed, ForceMode.VelocityChange);
				}
				else{
					gameObject.rigidbody.AddTorque(facing.transform.right * Time.deltaTime * 10 * speed, ForceMode.VelocityChange);
				}
			}
			if(goingBackward){
				if(facing == null){
					facing = GameObject.Find("Movement");
				}
				gameObject.transform.Translate(facing.transform.forward * -1 * Time.deltaTime * speed, Space.World);
				//Piggy adds less force when going a certain direction than minimus due to weight
				if(gameObject.name == "Diminus"){
					gameObject.rigidbody.AddTorque(facing.transform.right * -1 * Time.deltaTime * 5.5f * speed, ForceMode.VelocityChange);
				}
				else{
					gameObject.rigidbody.AddTorque(facing.transform.right * -1 * Time.deltaTime * 10 * speed, ForceMode.VelocityChange);
				}
			}
		}
	}
	//When touching something, the player can jump
	public void OnCollisionEnter(Collision other){
		canJump = true;
	}
	/// <summary>
	/// Staying in contact with any collider allows jumping, including contact with walls.
	/// </summary>
	public void OnCollisionStay(Collision other){
		canJump = true;
	}
	/// <summary>
	/// Leaving any one collider disables jumping, even while another contact remains.
	/// </summary>
	public void OnCollisionExit(Collision other){
		canJump = false;
	}
}
