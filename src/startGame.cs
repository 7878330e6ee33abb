/*
 * Runs the main menu: it creates a persistent settings object, loads saved progress into it, and
 * each frame copies the menu's toggle choices onto it. OnGUI draws either the main buttons or a
 * three-page level picker whose buttons appear only for levels the saved progress unlocks. Every
 * route into a level first replaces any existing score holder with a fresh persistent one, writes
 * the chosen level into the settings' startLevel, and then loads the scene whose build index
 * equals that level number. Update relies on the tagged settings instance that Start creates.
 */
using UnityEngine;

public class startGame : MonoBehaviour {
	/// <summary>
	/// Drawn as a toggle in OnGUI and pushed to the settings object on each Update.
	/// </summary>
	public bool cameraRotate = true;
	/// <summary>
	/// Which group of six levels the picker shows: 1 is levels 1-6, 2 is 7-12, 3 is 13-18.
	/// </summary>
	private int levelPage = 1;
	/// <summary>
	/// Prefab for the score holder; a fresh instance is made each time a level is started.
	/// </summary>
	public GameObject score;
	private GameObject scoreHolder;
	/// <summary>
	/// Starts as a prefab reference; Start replaces it with the spawned instance, and later code
	/// finds that instance again by tag.
	/// </summary>
	public GameObject cameraSettings;
	
	/// <summary>
	/// False shows the main buttons, true shows the level picker.
	/// </summary>
	private bool levelSelect=false;
	/// <summary>
	/// Copied from the saved win flag; only the value 1 reveals the extra mode toggles.
	/// </summary>
	private int gameWon = 0;
	
	private bool cameraBackwards = false;
	private bool playPig = false;
	
	void Start(){		
		// From here on the field holds the spawned instance, not the prefab.
		cameraSettings = Instantiate(cameraSettings) as GameObject;
		cameraSettings.name = "cameraSettings";
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved progress the level is 0
		// and only Level 01 is offered.
		cameraSettings.GetComponent<cameraSettings>().level = PlayerPrefs.GetInt("level");
		gameWon = PlayerPrefs.GetInt("win");
		
		// Keeps the settings object alive across scene loads, so the values written here survive
		// LoadLevel.
		DontDestroyOnLoad(cameraSettings);
	}
	
	void Update () {
		// Quit is a named input from the project's input settings; Application.Quit does nothing
		// in the editor or a web player.
		if (Input.GetButtonDown("Quit")) {
			Application.Quit();
		}
		
		// Looked up by tag every frame, so the settings instance must carry the cameraSettings
		// tag.
		cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
		// Copying every frame means the settings already hold the latest toggle values when a
		// level button loads a scene.
		cameraSettings.GetComponent<cameraSettings>().cameraRotate = cameraRotate;
		cameraSettings.GetComponent<cameraSettings>().cameraBackwards = cameraBackwards;
		cameraSettings.GetComponent<cameraSettings>().playPig = playPig;
	}
	
	void OnGUI () {
		// GUI.Toggle returns the new state, and assigning it back is what makes the checkbox keep
		// its value; the y position is measured up from the screen's bottom edge.
		cameraRotate = GUI.Toggle (new Rect (40, Screen.height-150, 200, 25), cameraRotate, "Move Camera with Mouse?");
		
		// With no saved win, gameWon is 0 and these two toggles are never drawn, so both modes
		// keep their false default.
		if(gameWon == 1){
			cameraBackwards = GUI.Toggle (new Rect (40, Screen.height-100, 200, 25), cameraBackwards, "Backwards Mode?");
			playPig = GUI.Toggle (new Rect (40, Screen.height-75, 200, 25), playPig, "Pig Mode?");
		}
		
		if(!levelSelect){
			// GUI.Button returns true only for the event in which it is clicked, so this block
			// runs once per click even though OnGUI runs several times per frame.
			if(GUI.Button (new Rect (Screen.width/2 - 50, 300, 100, 50), "New Game")){
				// Destroying any existing holder keeps a single score holder, since earlier ones
				// were kept alive by DontDestroyOnLoad.
				if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
					Destroy(scoreHolder);
				}
				// The new instance starts from the prefab, so each new game begins from the
				// prefab's values.
				scoreHolder = Instantiate(score) as GameObject;
				scoreHolder.name = "scoreHolder";
				
				DontDestroyOnLoad(scoreHolder);
				
				cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
				// startLevel matches the scene index passed to LoadLevel just below.
				cameraSettings.GetComponent<cameraSettings>().startLevel = 1;
				
				// Only this path hides the cursor; starting from the level picker leaves it as it
				// is.
				Screen.showCursor = false;
				// Loads build index 1; every level button likewise loads the index equal to its
				// level number, so scenes 1 to 18 must be in level order in the build settings.
				Application.LoadLevel(1);
			}
			
			// Opens the picker at page 1 every time, whatever page was shown last.
			if(GUI.Button (new Rect (Screen.width/2 - 50, 360, 100, 50), "Continue")){
				levelSelect = true;
				levelPage = 1;
			}
			
			// The Quit button is not drawn in a web player build.
			if(!Application.isWebPlayer){
				if(GUI.Button (new Rect (Screen.width/2 - 50, 420, 100, 50), "Quit")){
					Application.Quit();
				}
			}
		}else{
	
			// Level buttons sit in a two-column, three-row grid: x at center-125 and center+25, y
			// at 225, 300 and 375.
			if(levelPage == 1){
				
				// Because && short-circuits, the Page 2 button is not drawn at all unless the
				// saved level exceeds 6, that is, unless level 7 is unlocked.
				if(GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level > 6 &&
					GUI.Button (new Rect (Screen.width/2 + 35, 455, 80, 40), "Page 2")){
					levelPage = 2;
				}
			
				// Level 01 has no unlock check, so it is always offered.
				if(GUI.Button (new Rect (Screen.width/2 - 125, 225, 100, 50), "Level 01")){
					if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
						Destroy(scoreHolder);
					}
					scoreHolder = Instantiate(score) as GameObject;
					scoreHolder.name = "scoreHolder";
					
					DontDestroyOnLoad(scoreHolder);
					
					cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
					cameraSettings.GetComponent<cameraSettings>().startLevel = 1;
					
					Application.LoadLevel(1);
				}
			
				// Each later button follows the same pattern and is drawn only when the saved
				// level is at least its number; for example, level 3 shows buttons 01 to 03.
				if(GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level >= 2 && 
					GUI.Button (new Rect (Screen.width/2 + 25, 225, 100, 50), "Level 02")){
					if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
						Destroy(scoreHolder);
					}
					// The same steps repeat for every level: destroy the old holder, spawn a new
					// persistent one, set startLevel, then load that scene.
					scoreHolder = Instantiate(score) as GameObject;
					scoreHolder.name = "scoreHolder";
					
					DontDestroyOnLoad(scoreHolder);
					
					cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
					cameraSettings.GetComponent<cameraSettings>().startLevel = 2;
					
					Application.LoadLevel(2);
				}
			
				if(GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level >= 3 && 
					GUI.Button (new Rect (Screen.width/2 - 125, 300, 100, 50), "Level 03")){
					if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
						Destroy(scoreHolder);
					}
					scoreHolder = Instantiate(score) as GameObject;
					scoreHolder.name = "scoreHolder";
					
					DontDestroyOnLoad(scoreHolder);
					
					cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
					cameraSettings.GetComponent<cameraSettings>().startLevel = 3;
					
					Application.LoadLevel(3);
				}
				
				if(GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level >= 4 && 
					GUI.Button (new Rect (Screen.width/2 + 25, 300, 100, 50), "Level 04")){
					if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
						Destroy(scoreHolder);
					}
					scoreHolder = Instantiate(score) as GameObject;
					scoreHolder.name = "scoreHolder";
					
					DontDestroyOnLoad(scoreHolder);
					
					cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
					cameraSettings.GetComponent<cameraSettings>().startLevel = 4;
					
					Application.LoadLevel(4);
				}
				
				if(GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level >= 5 && 
					GUI.Button (new Rect (Screen.width/2 - 125, 375, 100, 50), "Level 05")){
					if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
						Destroy(scoreHolder);
					}
					scoreHolder = Instantiate(score) as GameObject;
					scoreHolder.name = "scoreHolder";
					
					DontDestroyOnLoad(scoreHolder);
					
					cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
					cameraSettings.GetComponent<cameraSettings>().startLevel = 5;
					
					Application.LoadLevel(5);
				}
				
				if(GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level >= 6 && 
					GUI.Button (new Rect (Screen.width/2 + 25, 375, 100, 50), "Level 06")){
					if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
						Destroy(scoreHolder);
					}
					scoreHolder = Instantiate(score) as GameObject;
					scoreHolder.name = "scoreHolder";
					
					DontDestroyOnLoad(scoreHolder);
					
					cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
					cameraSettings.GetComponent<cameraSettings>().startLevel = 6;
					
					Application.LoadLevel(6);
				}
				
			} else if(levelPage == 2){
				
				if(GUI.Button (new Rect (Screen.width/2 - 115, 455, 80, 40), "Page 1")){
					levelPage = 1;
				}
				
				// Page 3 requires a level above 12, which unlocks level 13, the first level it
				// lists.
				if(GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level > 12 &&
					GUI.Button (new Rect (Screen.width/2 + 35, 455, 80, 40), "Page 3")){
					levelPage = 3;
				}
				
				// No check is needed here: page 2 can only be reached when the level exceeds 6,
				// which already unlocks level 7.
				if(GUI.Button (new Rect (Screen.width/2 - 125, 225, 100, 50), "Level 07")){
					if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
						Destroy(scoreHolder);
					}
					scoreHolder = Instantiate(score) as GameObject;
					scoreHolder.name = "scoreHolder";
					
					DontDestroyOnLoad(scoreHolder);
					
					cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
					cameraSettings.GetComponent<cameraSettings>().startLevel = 7;
					
					Application.LoadLevel(7);
				}
			
				if(GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level >= 8 && 
					GUI.Button (new Rect (Screen.width/2 + 25, 225, 100, 50), "Level 08")){
					if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
						Destroy(scoreHolder);
					}
					scoreHolder = Instantiate(score) as GameObject;
					scoreHolder.name = "scoreHolder";
					
					DontDestroyOnLoad(scoreHolder);
					
					cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
					cameraSettings.GetComponent<cameraSettings>().startLevel = 8;
					
					Application.LoadLevel(8);
				}
			
				if(GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level >= 9 && 
					GUI.Button (new Rect (Screen.width/2 - 125, 300, 100, 50), "Level 09")){
					if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
						Destroy(scoreHolder);
					}
					scoreHolder = Instantiate(score) as GameObject;
					scoreHolder.name = "scoreHolder";
					
					DontDestroyOnLoad(scoreHolder);
					
					cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
					cameraSettings.GetComponent<cameraSettings>().startLevel = 9;
					
					Application.LoadLevel(9);
				}
				
				if(GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level >= 10 && 
					GUI.Button (new Rect (Screen.width/2 + 25, 300, 100, 50), "Level 10")){
					if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
						Destroy(scoreHolder);
					}
					scoreHolder = Instantiate(score) as GameObject;
					scoreHolder.name = "scoreHolder";
					
					DontDestroyOnLoad(scoreHolder);
					
					cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
					cameraSettings.GetComponent<cameraSettings>().startLevel = 10;
					
					Application.LoadLevel(10);
				}
			
				if(GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level >= 11 && 
					GUI.Button (new Rect (Screen.width/2 - 125, 375, 100, 50), "Level 11")){
					if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
						Destroy(scoreHolder);
					}
					scoreHolder = Instantiate(score) as GameObject;
					scoreHolder.name = "scoreHolder";
					
					DontDestroyOnLoad(scoreHolder);
					
					cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
					cameraSettings.GetComponent<cameraSettings>().startLevel = 11;
					
					Application.LoadLevel(11);
				}
				
				if(GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level >= 12 && 
					GUI.Button (new Rect (Screen.width/2 + 25, 375, 100, 50), "Level 12")){
					if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
						Destroy(scoreHolder);
					}
					scoreHolder = Instantiate(score) as GameObject;
					scoreHolder.name = "scoreHolder";
					
					DontDestroyOnLoad(scoreHolder);
					
					cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
					cameraSettings.GetComponent<cameraSettings>().startLevel = 12;
					
					Application.LoadLevel(12);
				}
				
			} else if(levelPage == 3){
				
				if(GUI.Button (new Rect (Screen.width/2 - 115, 455, 80, 40), "Page 2")){
					levelPage = 2;
				}
				
				// Likewise ungated, because page 3 only opens when the level exceeds 12.
				if(GUI.Button (new Rect (Screen.width/2 - 125, 225, 100, 50), "Level 13")){
					if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
						Destroy(scoreHolder);
					}
					scoreHolder = Instantiate(score) as GameObject;
					scoreHolder.name = "scoreHolder";
					
					DontDestroyOnLoad(scoreHolder);
					
					cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
					cameraSettings.GetComponent<cameraSettings>().startLevel = 13;
					
					Application.LoadLevel(13);
				}
			
				if(GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level >= 14 && 
					GUI.Button (new Rect (Screen.width/2 + 25, 225, 100, 50), "Level 14")){
					if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
						Destroy(scoreHolder);
					}
					scoreHolder = Instantiate(score) as GameObject;
					scoreHolder.name = "scoreHolder";
					
					DontDestroyOnLoad(scoreHolder);
					
					cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
					cameraSettings.GetComponent<cameraSettings>().startLevel = 14;
					
					Application.LoadLevel(14);
				}
			
				if(GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level >= 15 && 
					GUI.Button (new Rect (Screen.width/2 - 125, 300, 100, 50), "Level 15")){
					if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
						Destroy(scoreHolder);
					}
					scoreHolder = Instantiate(score) as GameObject;
					scoreHolder.name = "scoreHolder";
					
					DontDestroyOnLoad(scoreHolder);
					
					cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
					cameraSettings.GetComponent<cameraSettings>().startLevel = 15;
					
					Application.LoadLevel(15);
				}
				
				if(GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level >= 16 && 
					GUI.Button (new Rect (Screen.width/2 + 25, 300, 100, 50), "Level 16")){
					if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
						Destroy(scoreHolder);
					}
					scoreHolder = Instantiate(score) as GameObject;
					scoreHolder.name = "scoreHolder";
					
					DontDestroyOnLoad(scoreHolder);
					
					cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
					cameraSettings.GetComponent<cameraSettings>().startLevel = 16;
					
					Application.LoadLevel(16);
				}
			
				if(GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level >= 17 && 
					GUI.Button (new Rect (Screen.width/2 - 125, 375, 100, 50), "Level 17")){
					if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
						Destroy(scoreHolder);
					}
					scoreHolder = Instantiate(score) as GameObject;
					scoreHolder.name = "scoreHolder";
					
					DontDestroyOnLoad(scoreHolder);
					
					cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
					cameraSettings.GetComponent<cameraSettings>().startLevel = 17;
					
					Application.LoadLevel(17);
				}
				
				// Level 18 is the last button, and no page follows page 3.
				if(GameObject.FindGameObjectWithTag("cameraSettings").GetComponent<cameraSettings>().level >= 18 && 
					GUI.Button (new Rect (Screen.width/2 + 25, 375, 100, 50), "Level 18")){
					if((scoreHolder = GameObject.FindGameObjectWithTag("scoreHolder")) != null){
						Destroy(scoreHolder);
					}
					scoreHolder = Instantiate(score) as GameObject;
					scoreHolder.name = "scoreHolder";
					
					DontDestroyOnLoad(scoreHolder);
					
					cameraSettings = GameObject.FindGameObjectWithTag("cameraSettings");
					cameraSettings.GetComponent<cameraSettings>().startLevel = 18;
					
					Application.LoadLevel(18);
				}
				
			}
			
			// Drawn on every picker page; it returns to the main buttons without resetting
			// levelPage, which Continue sets back to 1 anyway.
			if(GUI.Button (new Rect (225, 300, 100, 50), "Back")){
				levelSelect = false;
			}
			
		}
	}
}
