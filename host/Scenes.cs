/*
 * Builds a scene from code each time Engine asks for one by number: 0 gives the menu, 19 the end
 * screen, and any other number the same level. Make creates a named, placed and tagged object,
 * which its constructor adds to Engine.objects. Prefab takes such an object back out, so Find,
 * frames and messages skip it, and it serves only as a template to clone. Body adds a Rigidbody,
 * and Player adds movement, a Collider and a Rigidbody. The scripts' fields that point at other
 * objects are filled in here.
 */
using UnityEngine;

/// <summary>
/// The game's scenes, built in code as the Unity player would load them: 0 the menu, 1 to 18 the
/// levels (one shared layout), 19 the end screen. There is no art: the texture and clips are blank.
/// Prefabs are kept out of the scene.
/// </summary>
public static class Scenes {

	public static void Build(int level) {
		if(level == 0){
			Menu();
		}
		else if(level == 19){
			End();
		}
		else{
			Level();
		}
	}

	static void Menu() {
		// The MainCamera tag is how Camera.mainCamera finds this camera.
		GameObject camera = Make("Main Camera", new Vector3(0, 3, -10), "MainCamera");
		GameObject minimus = Player(Make("Minimus", new Vector3(0, 1, 0), "Player"));
		camera.AddComponent<Camera>();
		camera.AddComponent<autoOrbitCamera>().target = minimus.transform;
		// DrawTexture records a texture by its name, so the fade shows in GUI.drawn as "black"
		// plus its alpha.
		camera.AddComponent<CameraFade>().blackTexture = new Texture { name = "black" };
		GameObject music = Make("Music", new Vector3(0, 0, 0), "musicPlayer");
		music.AddComponent<musicPlayer>();
		// The music plays as soon as the scene is loaded.
		music.AddComponent<AudioSource>().Play();
		startGame menu = Make("Menu").AddComponent<startGame>();
		// The tag lets Show find a copy in the scene with FindGameObjectWithTag.
		menu.score = Prefab("scoreHolder", "scoreHolder");
		menu.score.AddComponent<scoreHolder>();
		menu.cameraSettings = Prefab("cameraSettings", "cameraSettings");
		// Diminus is a full player prefab, tagged Player like Minimus, and cameraSettings holds
		// it.
		menu.cameraSettings.AddComponent<cameraSettings>().diminus = Player(Prefab("Diminus", "Player"));
	}

	static void Level() {
		GameObject camera = Make("Main Camera", new Vector3(0, 4.5f, -8.5f), "MainCamera");
		GameObject minimus = Player(Make("Minimus", new Vector3(0, 1, 0), "Player"));
		// The force starts off; the countdown test expects it on after about four seconds.
		minimus.AddComponent<ConstantForce>().enabled = false;
		camera.AddComponent<Camera>();
		// Aiming now gives MouseOrbit, which starts from the camera's current orientation, a view
		// down at the player.
		camera.transform.LookAt(minimus.transform);
		MouseOrbit orbit = camera.AddComponent<MouseOrbit>();
		orbit.target = minimus.transform;
		// The scene's own orbit, which cameraSettings replaces on load.
		orbit.distance = 8;
		orbit.xSpeed = 200;
		orbit.ySpeed = 100;
		camera.AddComponent<CameraFade>().blackTexture = new Texture { name = "black" };
		Make("Movement").AddComponent<Facing>();
		Make("Go!").AddComponent<MeshRenderer>().enabled = false;
		GameObject goal = Make("Goal", new Vector3(0, 1, 100));
		minimus.GetComponent<movement>().target = goal.transform;
		// Play records the name of the source's object, so the win shows as "Goal" among the
		// sounds.
		goal.AddComponent<LevelWin>().winSound = goal.AddComponent<AudioSource>();
		GameObject death = Make("Death", new Vector3(0, -10, 0));
		death.AddComponent<AudioSource>();
		Death dying = death.AddComponent<Death>();
		dying.minimusDeath = new AudioClip { name = "minimusDeath" };
		dying.diminusDeath = new AudioClip { name = "diminusDeath" };
		Make("Shadow").AddComponent<MinimusShadowFollow>();

		// Copies of these prefabs are named like "dirt(Clone)", which is how the tests count them.
		Make("Dirt", new Vector3(0, 0, 20)).AddComponent<DirtLaunch>().dirt = Body(Prefab("dirt"));
		Make("Spears", new Vector3(0, 0, 40)).AddComponent<SpearLaunch>().spear = Body(Prefab("spear"));
		Make("Hail", new Vector3(0, 30, 50)).AddComponent<hailSpawn>().hail = Body(Prefab("hail"));
		GameObject meteor = Body(Prefab("meteor"));
		// hitAudio points at the prefab's own AudioSource. Clone repoints it at each copy's own
		// source, so a hit meteor sounds as "meteor(Clone)".
		meteor.AddComponent<meteorHit>().hitAudio = meteor.AddComponent<AudioSource>();
		Make("Meteors", new Vector3(0, 40, 60)).AddComponent<meteorSpawn>().meteor = meteor;
		cageSpawn cages = Make("Cages", new Vector3(0, 20, 0)).AddComponent<cageSpawn>();
		cages.cage = Body(Prefab("cage"));
		cages.force = 10;
		Make("Snowballs", new Vector3(30, 2, 70)).AddComponent<snowBallSpawn>().hail = Body(Prefab("snowball"));
		Make("Snowballs Right", new Vector3(-30, 2, 70)).AddComponent<snowBallSpawnRight>().hail = Body(Prefab("snowball"));
		Make("Fish", new Vector3(-45, -2, 80)).AddComponent<spawnFishRight>().fish = Body(Prefab("fish"));
		GameObject wave = Prefab("wave");
		wave.AddComponent<moveWave>();
		Make("Waves", new Vector3(-60, 0, 80)).AddComponent<spawnWaves>().wave = wave;
		GameObject tornado = Make("Tornado", new Vector3(20, 15, 90));
		tornado.AddComponent<tornadoSpin>();
		tornado.AddComponent<tornadoDebris>().crate = Body(Prefab("crate"));
		Make("Water", new Vector3(0, -5, 0)).AddComponent<raiseWater>();
		GameObject thunder = Make("Thunder", new Vector3(0, 20, 0));
		thunder.AddComponent<AudioSource>();
		GameObject flash = Make("Lightning");
		flash.AddComponent<GUITexture>();
		// lightningSound is the Thunder object itself, not its AudioSource.
		flash.AddComponent<lightning>().lightningSound = thunder;
		// Each rope's script type goes with the tag suffix of its pieces, such as jointGravity2
		// with "ropePiece2".
		Rope<jointGravity>("");
		Rope<jointGravity2>("2");
		Rope<jointGravity3>("3");
		Rope<jointGravity4>("4");
		GameObject waiting = Make("Wait");
		waiting.AddComponent<Wait>();
		waiting.AddComponent<ConstantForce>().enabled = false;
		Body(Make("Falling Block", new Vector3(0, 10, 30))).AddComponent<forceAfterWait>();
	}

	static void End() {
		GameObject camera = Make("Main Camera", new Vector3(0, 3, -10), "MainCamera");
		// Unlike in the other scenes, this Minimus gets movement only, with no Collider or
		// Rigidbody.
		GameObject minimus = Make("Minimus", new Vector3(0, 1, 0), "Player");
		minimus.AddComponent<movement>();
		camera.AddComponent<Camera>();
		camera.AddComponent<autoOrbitCamera>().target = minimus.transform;
		// Each label object is named after its starting text.
		Text("Deaths").AddComponent<getDeaths>();
		Text("Time").AddComponent<getTime>();
		Text("Starting Level").AddComponent<getStartingLevel>();
		Text("Thanks for playing!").AddComponent<flashText>().flashSpan = 0.5f;
	}

	static GameObject Make(string name, Vector3 position = default, string tag = "Untagged") {
		// The tag is set after the constructor has already added the object to Engine.objects.
		GameObject gameObject = new GameObject(name) { tag = tag };
		gameObject.transform.position = position;
		return gameObject;
	}

	static GameObject Prefab(string name, string tag = "Untagged") {
		GameObject prefab = Make(name, default, tag);
		Engine.objects.Remove(prefab);
		return prefab;
	}

	static GameObject Body(GameObject gameObject) {
		gameObject.AddComponent<Rigidbody>();
		return gameObject;
	}

	static GameObject Player(GameObject gameObject) {
		gameObject.AddComponent<movement>();
		gameObject.AddComponent<Collider>();
		return Body(gameObject);
	}

	static GameObject Text(string text) {
		GameObject gameObject = Make(text);
		gameObject.AddComponent<GUIText>().text = text;
		return gameObject;
	}

	// A rope of two pieces tagged "ropePiece" plus its number, held up until a joint breaks.
	static void Rope<T>(string number) where T : Component, new() {
		Make("Rope" + number).AddComponent<T>();
		for(int i = 0; i < 2; i++){
			// Both pieces start at the same spot with gravity off.
			Body(Make("Rope Piece" + number, new Vector3(0, 5, 10), "ropePiece" + number)).rigidbody.useGravity = false;
		}
	}
}
