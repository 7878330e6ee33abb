using UnityEngine;

public class cameraSettings : MonoBehaviour {

	public bool cameraRotate = true;
	public bool cameraBackwards;
	public bool playPig;
	public GameObject diminus;
	private GameObject piggy;
	public int level = 1;
	public int startLevel = 1;

	// Update is called once per frame
	void Update () {
		// The "Mute" button toggles between full volume and silence. Any non-zero volume counts as
		// unmuted.
		if(Input.GetButtonDown("Mute")){
			if(AudioListener.volume != 0){
				AudioListener.volume = 0;
			}
			else{
				AudioListener.volume = 1;
			}
		}
		// This refills the camera target every frame when it is empty. OnLevelWasLoaded sets
		// piggy, so this needs a level load first.
		if(playPig){
			//If the main camera has a MouseOrbit component and no target is set, set it to the spawned diminus
			if(Camera.mainCamera.GetComponent<MouseOrbit>() != null && Camera.mainCamera.GetComponent<MouseOrbit>().target == null){
				Camera.mainCamera.GetComponent<MouseOrbit>().target = piggy.transform;
			}
		}
	}
	
	/// <summary>
	/// The level index parameter is left out. This runs after every scene load, so the object must
	/// persist across loads.
	/// </summary>
	void OnLevelWasLoaded(){
		if(playPig){
			// The scene must contain an object named "Minimus". The pig takes its position and its
			// name becomes "Diminus", which movement and Death check for.
			piggy = Instantiate(diminus, GameObject.Find("Minimus").transform.position, Quaternion.LookRotation(Vector3.forward)) as GameObject;
			piggy.name = "Diminus";
			// Minimus is destroyed only after its position has been read for the spawn.
			Destroy(GameObject.Find ("Minimus"));
		}
		if(Camera.mainCamera.GetComponent<MouseOrbit>() != null){
			//Disable camera rotation if set
			if(!cameraRotate){
				Camera.mainCamera.GetComponent<MouseOrbit>().xSpeed = 0;
				Camera.mainCamera.GetComponent<MouseOrbit>().ySpeed = 0;
			}
			else{
				// Rotation speeds are set each load either way, so turning rotation back on
				// restores 250 and 120.
				Camera.mainCamera.GetComponent<MouseOrbit>().xSpeed = 250;
				Camera.mainCamera.GetComponent<MouseOrbit>().ySpeed = 120;
			}
			if(playPig){
				Camera.mainCamera.GetComponent<MouseOrbit>().target = piggy.transform;
			}
		}
		// Scenes 0 and 19 are left as they are; the same indices are exempt from the countdown in
		// movement.
		if(cameraBackwards && Application.loadedLevel != 0 && Application.loadedLevel != 19){
			// The old MouseOrbit is removed and a new one added, so the camera starts from the
			// fixed position and rotation set here.
			Destroy (Camera.mainCamera.GetComponent<MouseOrbit>());
			Camera.mainCamera.transform.position = new Vector3(0, 4.5f, -8.5f);
			// The angle is in radians, pi, so the camera turns half a circle.
			Camera.mainCamera.transform.RotateAround(Vector2.up, Mathf.PI);
			MouseOrbit mouseOrbit = Camera.mainCamera.gameObject.AddComponent<MouseOrbit>();
			// Needs an object tagged "Player" in the new scene.
			mouseOrbit.target = GameObject.FindGameObjectWithTag("Player").transform;
			mouseOrbit.distance = 10.0f;
			mouseOrbit.xSpeed = 0f;
			mouseOrbit.ySpeed = 0f;
		}
	}
}
