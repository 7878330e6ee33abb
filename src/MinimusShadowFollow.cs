using UnityEngine;

public class MinimusShadowFollow : MonoBehaviour {

	public GameObject player;
	
	// Update is called once per frame
	void Update () {
	    // Looked up every frame, so the shadow follows a player that was swapped, such as the
	    // spawned "Diminus".
	    player = GameObject.FindGameObjectWithTag("Player");
		this.gameObject.transform.position = player.transform.position;
	}
}
