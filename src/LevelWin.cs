/*
 * When the player enters this trigger, records the next scene index as the highest reached, both
 * on the cameraSettings object and in PlayerPrefs under "level". It then plays the win sound and
 * loads that scene.
 */
using UnityEngine;

public class LevelWin : MonoBehaviour {

	public AudioSource winSound;
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			// On the final scene nothing happens, because there is no next index to load.
			if(Application.loadedLevel + 1 < Application.levelCount){
				if(GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>() != null){
					if(Application.loadedLevel + 1 > GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level){
						GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level = Application.loadedLevel + 1;
					}
				}
				// The saved value only ever grows, so replaying an earlier level keeps later
				// progress.
				if(Application.loadedLevel + 1 > PlayerPrefs.GetInt ("level")){
					PlayerPrefs.SetInt ("level", Application.loadedLevel + 1);
					PlayerPrefs.Save();
				}
				// Loading the last scene wins the game, which unlocks the bonus modes in the menu.
				if(Application.loadedLevel + 1 == Application.levelCount - 1){
					PlayerPrefs.SetInt ("win", 1);
					PlayerPrefs.Save();
				}
				winSound.Play ();
				Application.LoadLevel(Application.loadedLevel + 1);
			}
			
		}
	}
}
