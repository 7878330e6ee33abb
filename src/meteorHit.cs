/*
 * Plays hitAudio whenever this object collides with anything.
 */
using UnityEngine;

public class meteorHit : MonoBehaviour {

	public AudioSource hitAudio;

	void OnCollisionEnter(Collision other){
		hitAudio.Play();
	}
}
