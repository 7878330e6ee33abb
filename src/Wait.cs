using UnityEngine;

public class Wait : MonoBehaviour {

	public float waitTime = 5;
	
	// Update is called once per frame
	void Update () {
			// After waitTime seconds, the ConstantForce is enabled every frame. The object must
			// have one.
			if(waitTime > 0){
			waitTime -= Time.deltaTime;
			}
			else{
				this.gameObject.constantForce.enabled = true;
			}
	}
}
