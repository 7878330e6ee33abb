/*
 * Fires a hail prefab along +x from a random point on the spawner's y-z plane every startTime
 * seconds: time is counted down by frame time and reset to startTime after each shot.
 */
using UnityEngine;

public class snowBallSpawnRight : MonoBehaviour{
	
	public GameObject hail;
	private GameObject hailLaunch;
	public int width = 45;
	public int height = 10;
	private float y;
	private float z;

	public float startTime = 0.1f;
	public float time = 0.1f;
	public float force = 50.0f;
	
	// Update is called once per frame
	void Update () {
		if(time > 0){
			time -= Time.deltaTime;
		}else{
			// Integer Range excludes its max, so width 45 gives offsets -22..21 around the
			// spawner's z.
			z = Random.Range(-width/2, width/2)+gameObject.transform.position.z;
			y = Random.Range(-height/2, height/2)+gameObject.transform.position.y;
			
			time = startTime;
			hailLaunch = Instantiate(hail, new Vector3(gameObject.transform.position.x, y, z), 
				Quaternion.LookRotation(new Vector3(1, 0, 0))) as GameObject;
			
			hailLaunch.rigidbody.AddForce(new Vector3(1, 0, 0)*force, ForceMode.VelocityChange);
		}
	}
}
