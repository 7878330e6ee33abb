/*
 * When a player touches this trigger, plays a death clip chosen by the player's name, increments
 * the scoreHolder death count and reloads the current scene.
 */
using UnityEngine;

public class Death : MonoBehaviour {
	
	public AudioClip minimusDeath;
	public AudioClip diminusDeath;
	private GameObject scoreHolder;

	// Use this for initialization
	void Start () {
		scoreHolder = GameObject.FindGameObjectWithTag ("scoreHolder");
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			// Any player not named Minimus gets the other clip.
			if(other.gameObject.name == "Minimus"){
				audio.PlayOneShot(minimusDeath);
			}
			else {
				audio.PlayOneShot(diminusDeath);
			}
			scoreHolder.GetComponent<scoreHolder>().deaths++;
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
