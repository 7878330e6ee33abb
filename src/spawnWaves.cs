/*
 * Drops a wave prefab at the spawner's x and y with a random z every startTime seconds, facing -x
 * and uniformly scaled, with no physics applied.
 */
using UnityEngine;

public class spawnWaves : MonoBehaviour{
	
	public GameObject wave;
	private GameObject waveLaunch;
	public int width = 90;
	private float z;

	public float startTime = 0.5f;
	public float time = 0.5f;
	public float force = 2.5f;
	
	// Update is called once per frame
	void Update () {
		if(time > 0){
			time -= Time.deltaTime;
		}else{
			z = Random.Range(-width/2, width/2)+gameObject.transform.position.z;
			
			time = startTime;
			waveLaunch = Instantiate(wave, new Vector3(gameObject.transform.position.x, 
				gameObject.transform.position.y, z), Quaternion.LookRotation(new Vector3(-1, 0, 0))) as GameObject;
			
			// This is the float overload, so the scale can be any value from 2 to 2.75 inclusive.
			float scaleMultiplier = Random.Range(2, 2.75f);
			waveLaunch.transform.localScale = new Vector3(scaleMultiplier, scaleMultiplier, scaleMultiplier);
		}
	}
}
