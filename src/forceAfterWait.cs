using UnityEngine;

public class forceAfterWait : MonoBehaviour {

	public float time = 10;
	public float force = 100;

	// Update is called once per frame
	void Update () {
		if(time > 0){
			time -= Time.deltaTime;
		}
		else{
			// Force is added every frame after the delay, so it keeps pushing down for as long as
			// the object lives.
			gameObject.rigidbody.AddForce(Vector3.down * force);
		}
	}
}
