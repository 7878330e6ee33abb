using UnityEngine;

public class musicPlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps one music object across scene loads. Any extra copies are not removed here.
		DontDestroyOnLoad (gameObject);
	}
	
	
	// Update is called once per frame
	void Update () {
		// Volume is set every frame, so it overrides other changes: 0.4 on scenes 16 to 18, silent
		// on 19.
		if(Application.loadedLevel == 16 || Application.loadedLevel == 17 || Application.loadedLevel == 18){
			gameObject.GetComponent<AudioSource>().volume = 0.4f;
		}
		else if(Application.loadedLevel == 19){
			gameObject.GetComponent<AudioSource>().volume = 0f;
		}
		else{
			gameObject.GetComponent<AudioSource>().volume = 1f;
		}
	}
}
