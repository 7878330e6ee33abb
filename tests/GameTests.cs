/*
 * Checks read the engine's shared static state directly: GUI.drawn, AudioSource.played,
 * Engine.objects, Application.loadedLevel, Time and AudioListener, along with the PlayerPrefs.txt
 * file. Objects are found by name or tag, so the checks see only live scene objects, never
 * prefabs. The frame of a click still shows the old GUI, so many steps add "wait 0.02" before
 * reading it. Waits are whole frames of 0.02 s, so each one fixes exactly how far the game has
 * run.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each job of the game, then the rules that the jobs rest on. Each starts the game as
/// host/ does, from the saved progress given, and plays it with typed commands.
/// </summary>
public class GameTests {

	/// <summary>
	/// Writing no lines leaves an empty save, so every key reads as 0. Begin then reloads the file
	/// and resets the whole static engine, so each Start begins from the given save alone.
	/// </summary>
	static void Start(params string[] saved) {
		File.WriteAllLines("PlayerPrefs.txt", saved);
		Program.Begin();
	}

	static void Do(params string[] commands) {
		foreach(string command in commands){
			Program.Do(command);
		}
	}

	// Starts a level from the level select.
	static void Play(int level, int savedLevel) {
		// Pages hold six levels each and open only one at a time, so Play(14, 14) clicks Continue,
		// Page 2, Page 3 and Level 14. savedLevel must reach level, or that button is never drawn
		// and the click does nothing.
		Start("level=" + savedLevel);
		Do("click Continue");
		if(level > 6) Do("click Page 2");
		if(level > 12) Do("click Page 3");
		Do("click Level " + level.ToString("00"));
	}

	/// <summary>
	/// Throws NullReferenceException when no live object has the name.
	/// </summary>
	static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	static GameObject Player => GameObject.FindGameObjectWithTag("Player");
	/// <summary>
	/// Only copies of a prefab count: Instantiate names them "spear(Clone)", while a copy of a copy
	/// would carry a second suffix.
	/// </summary>
	static GameObject[] Clones(string name) => Engine.objects.Where(g => g.name == name + "(Clone)").ToArray();
	/// <summary>
	/// Buttons are recorded as "[label]", while toggles end in their label, so toggles are left
	/// out.
	/// </summary>
	static string[] Buttons() => GUI.drawn.Where(d => d.EndsWith("]")).ToArray();

	/// <summary>
	/// The sum of the three absolute differences must be under 0.1: (1, 1, 0) against (1.04, 1,
	/// 0.05) differs by 0.09 and passes.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) {
		Assert.True(System.Math.Abs(expected.x - actual.x) + System.Math.Abs(expected.y - actual.y) + System.Math.Abs(expected.z - actual.z) < 0.1f, expected + " is not " + actual);
	}

	[Fact]
	public void MenuOpensWithTheSavedLevelAFadeAnOrbitAndMusic() {
		Start("level=5");
		// "black 1.99" is the fade texture with its alpha to two places. With no win saved, the
		// camera option is the only toggle.
		Assert.Equal(new[] { "black 1.99", "[x] Move Camera with Mouse?", "[New Game]", "[Continue]", "[Quit]" }, GUI.drawn);
		Assert.Equal(5, Get<cameraSettings>("cameraSettings").level);
		Assert.Equal(new[] { "Music" }, AudioSource.played);
		Vector3 camera = Camera.mainCamera.transform.position;
		Do("wait 5");
		Assert.NotEqual(camera, Camera.mainCamera.transform.position);
		Assert.Null(Camera.mainCamera.GetComponent<CameraFade>());
		GameObject music = GameObject.Find("Music");
		Do("click New Game");
		// The same Music object is still the first one found after the load, so it lived through
		// it.
		Assert.Same(music, GameObject.Find("Music"));
	}

	[Fact]
	public void NewGameStartsLevelOneWithAFreshScoreHolder() {
		Play(3, 3);
		// Assert.Single proves that the old score holder, with its one death, did not survive
		// beside the new one.
		Do("touch Death", "press Pause", "press Quit", "click New Game");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(Screen.showCursor);
		Assert.Equal(1, Get<cameraSettings>("cameraSettings").startLevel);
		Assert.Equal(0, Assert.Single(GameObject.FindGameObjectsWithTag("scoreHolder")).GetComponent<scoreHolder>().deaths);
	}

	[Fact]
	public void ContinueOffersTheSavedLevelsAndStartsTheChosenOne() {
		Start("level=8");
		// GUI.drawn is cleared each frame and filled by OnGUI, so the click's frame still shows
		// the page clicked on; the extra frame draws the new page.
		Do("click Continue", "wait 0.02");
		Assert.Equal(new[] { "[Page 2]", "[Level 01]", "[Level 02]", "[Level 03]", "[Level 04]", "[Level 05]", "[Level 06]", "[Back]" }, Buttons());
		Do("click Page 2", "wait 0.02");
		Assert.Equal(new[] { "[Page 1]", "[Level 07]", "[Level 08]", "[Back]" }, Buttons());
		Do("click Page 1", "wait 0.02");
		Assert.Equal("[Page 2]", Buttons()[0]);
		// Continue reopens on page 1.
		Do("click Page 2", "click Back", "click Continue", "wait 0.02");
		Assert.Equal("[Page 2]", Buttons()[0]);
		Do("click Page 2", "click Level 08");
		Assert.Equal(8, Application.loadedLevel);
		Assert.Equal(8, Get<cameraSettings>("cameraSettings").startLevel);
		Assert.NotNull(GameObject.Find("scoreHolder"));
		// Unlike New Game, starting from the level select leaves the cursor shown.
		Assert.True(Screen.showCursor);
	}

	[Fact]
	public void LevelPagesAndButtonsUnlockAtTheirGates() {
		Start("level=0");
		Do("click Continue", "wait 0.02");
		Assert.Equal(new[] { "[Level 01]", "[Back]" }, Buttons());
		Do("click Back", "wait 0.02");
		Assert.Contains("[New Game]", Buttons());
		Start("level=6");
		Do("click Continue", "wait 0.02");
		// Dropping Back with [0..^1] leaves Level 06 as the last level button, and six levels need
		// no second page.
		Assert.Equal("[Level 06]", Buttons()[0..^1].Last());
		Assert.DoesNotContain("[Page 2]", Buttons());
		Start("level=12");
		Do("click Continue", "click Page 2", "wait 0.02");
		Assert.Equal(new[] { "[Page 1]", "[Level 07]", "[Level 08]", "[Level 09]", "[Level 10]", "[Level 11]", "[Level 12]", "[Back]" }, Buttons());
		Start("level=13");
		Do("click Continue", "click Page 2", "click Page 3", "wait 0.02");
		Assert.Equal(new[] { "[Page 2]", "[Level 13]", "[Back]" }, Buttons());
		Do("click Page 2", "wait 0.02");
		Assert.Contains("[Page 3]", Buttons());
	}

	[Fact]
	public void QuitButtonOrInputEndsTheProgram() {
		Start();
		// Each check needs its own Start because Begin resets Engine.quit to false.
		Do("click Quit");
		Assert.True(Engine.quit);
		Start();
		Do("press Quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void CameraOptionSetsTheLevelCameraSpeeds() {
		Start();
		Do("click New Game");
		MouseOrbit orbit = Camera.mainCamera.GetComponent<MouseOrbit>();
		// Both outcomes differ from the 200 and 100 the scene builds, so these values come from
		// the option.
		Assert.Equal((250f, 120f), (orbit.xSpeed, orbit.ySpeed));
		Start();
		Do("click Move Camera with Mouse?", "click New Game");
		orbit = Camera.mainCamera.GetComponent<MouseOrbit>();
		Assert.Equal((0f, 0f), (orbit.xSpeed, orbit.ySpeed));
	}

	[Fact]
	public void PigModePutsDiminusInPlaceOfMinimus() {
		Start("win=1");
		Do("click Pig Mode?", "click New Game");
		Assert.Null(GameObject.Find("Minimus"));
		Assert.Equal("Diminus", Player.name);
		Near(new Vector3(0, 1, 0), Player.transform.position);
		Assert.Same(Player.transform, Camera.mainCamera.GetComponent<MouseOrbit>().target);
	}

	[Fact]
	public void BackwardsModeSetsTheCameraBehindLookingBack() {
		Start("win=1");
		Do("click Backwards Mode?", "click New Game", "wait 0.02");
		MouseOrbit orbit = Camera.mainCamera.GetComponent<MouseOrbit>();
		Assert.Equal((10f, 0f, 0f), (orbit.distance, orbit.xSpeed, orbit.ySpeed));
		Assert.Same(Player.transform, orbit.target);
		// The orbit sits distance back along -forward from the player at about (0, 1, 0). Looking
		// along -z at distance 10 therefore puts the camera near z = 10.
		Assert.True(Camera.mainCamera.transform.forward.z < -0.9f);
		Assert.True(Camera.mainCamera.transform.position.z > 9);
		// With Pig Mode too, the new orbit first aims at Minimus, then takes Diminus.
		Start("win=1");
		Do("click Backwards Mode?", "click Pig Mode?", "click New Game", "wait 0.02");
		Assert.Same(GameObject.Find("Diminus").transform, Camera.mainCamera.GetComponent<MouseOrbit>().target);
	}

	[Fact]
	public void CountdownHoldsThePlayerThenShowsGo() {
		Start();
		// 3.9 s is 195 frames, still inside the countdown while Vertical is held; 0.2 s more
		// passes 4 s.
		Do("click New Game", "axis Vertical 1", "wait 3.9");
		Assert.False(Get<MeshRenderer>("Go!").enabled);
		Assert.False(Player.constantForce.enabled);
		Near(new Vector3(0, 1, 0), Player.transform.position);
		Do("wait 0.2");
		Assert.True(Get<MeshRenderer>("Go!").enabled);
		Assert.True(Player.constantForce.enabled);
		Do("wait 2");
		Assert.False(Get<MeshRenderer>("Go!").enabled);
	}

	[Fact]
	public void MovingFollowsTheView() {
		Start();
		// The camera is turned a quarter round, so the view looks along +x.
		Do("click New Game", "wait 6", "axis Mouse X 1", "wait 0.36", "axis Mouse X 0", "axis Vertical 1", "wait 1");
		Near(new Vector3(1, 1, 0), Player.transform.position);
		Do("axis Vertical 0", "axis Horizontal -1", "wait 1");
		// With the view along +x, Horizontal -1 moves toward +z. The angular velocity sums both
		// one-second inputs, and the reversed inputs bring it and the position back to zero.
		Near(new Vector3(1, 1, 1), Player.transform.position);
		Near(new Vector3(10, 0, -10), Player.rigidbody.angularVelocity);
		Do("axis Vertical -1", "axis Horizontal 1", "wait 1");
		Near(new Vector3(0, 1, 0), Player.transform.position);
		Near(new Vector3(0, 0, 0), Player.rigidbody.angularVelocity);
	}

	[Fact]
	public void JumpOncePerContact() {
		Start();
		Do("click New Game", "wait 6", "press Jump", "press Jump");
		// Two jumps would read 120, since nothing in Engine.Frame applies gravity or drag between
		// them, so the second press in the same contact must add nothing.
		Near(new Vector3(0, 60, 0), Player.rigidbody.velocity);
		Do("touch Shadow", "leave Shadow", "press Jump");
		Near(new Vector3(0, 60, 0), Player.rigidbody.velocity);
		Do("touch Shadow", "press Jump");
		Near(new Vector3(0, 120, 0), Player.rigidbody.velocity);
	}

	[Fact]
	public void PauseFreezesTimeAndQuitGoesBackToTheMenu() {
		Start();
		Do("click New Game", "press Pause", "wait 1");
		Assert.Equal(0, Time.timeScale);
		GameObject music = GameObject.Find("Music");
		Do("press Quit");
		Assert.Equal(0, Application.loadedLevel);
		// Assert.Null would compare the reference, which is still set. The overloaded == counts a
		// destroyed object as null, so this shows the level's Music object was destroyed.
		Assert.True(music == null);
		Assert.True(Screen.showCursor);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MuteTogglesAllSound() {
		Start();
		Do("press Mute");
		Assert.Equal(0, AudioListener.volume);
		Do("click New Game", "press Mute");
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void DeathSoundsCountsAndReloadsTheLevel() {
		Start();
		Do("click New Game", "wait 0.1");
		GameObject minimus = Player;
		Do("touch Death");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(minimus == null);
		Assert.NotNull(Player);
		Assert.Equal(1, Get<scoreHolder>("scoreHolder").deaths);
		Assert.Contains("Death: minimusDeath", AudioSource.played);
	}

	[Fact]
	public void GoalSavesProgressAndLoadsTheNextLevel() {
		Start();
		Do("click New Game", "touch Goal");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(new[] { "level=2" }, File.ReadAllLines("PlayerPrefs.txt"));
		Assert.Equal(2, Get<cameraSettings>("cameraSettings").level);
		Assert.Contains("Goal", AudioSource.played);
	}

	[Fact]
	public void FinishingLevel18UnlocksTheBonusModes() {
		Play(18, 18);
		Do("touch Goal");
		Assert.Equal(19, Application.loadedLevel);
		Assert.Contains("win=1", File.ReadAllLines("PlayerPrefs.txt"));
		Do("press Pause", "press Quit", "wait 0.02");
		Assert.Contains("[ ] Backwards Mode?", GUI.drawn);
		Assert.Contains("[ ] Pig Mode?", GUI.drawn);
	}

	[Fact]
	public void EndScreenShowsTheRunWithAFlashingTextAndNoMusic() {
		Play(18, 18);
		Do("wait 1", "touch Death", "touch Goal", "wait 0.02");
		// 1.04 s is 52 frames of 0.02 s.
		Assert.Equal(new[] { "Deaths: 1", "Time: 1.04 seconds", "Starting Level: 18", "Thanks for playing!" }, Program.Texts());
		Assert.Equal(0, Get<AudioSource>("Music").volume);
		Do("wait 0.5");
		// Twenty-five frames, one flashSpan of 0.5 s, leave the closing text hidden.
		Assert.DoesNotContain("Thanks for playing!", Program.Texts());
	}

	[Fact]
	public void ScoreHolderKeepsTimeAndDeathsAcrossLevelsAndTheShadowFollows() {
		Start();
		Do("click New Game", "wait 1", "touch Death", "touch Goal", "wait 1");
		scoreHolder score = Get<scoreHolder>("scoreHolder");
		Assert.Equal(1, score.deaths);
		// The waits and the two contact frames come to 102 frames, or 2.04 s, inside this range.
		Assert.InRange(score.time, 2.0f, 2.1f);
		Do("wait 5", "axis Horizontal 1", "wait 1");
		Assert.NotEqual(new Vector3(0, 1, 0), Player.transform.position);
		Near(Player.transform.position, GameObject.Find("Shadow").transform.position);
	}

	[Fact]
	public void HazardsLaunchFromTheirAreasAtTheirIntervals() {
		Start();
		// 2.1 s is 105 frames, which comes after each spawner's first launch and before a second
		// spear.
		Do("click New Game", "wait 2.1");
		GameObject spear = Assert.Single(Clones("spear"));
		Assert.InRange(spear.transform.position.x, -3, 2);
		Assert.InRange(spear.transform.position.z, 10, 69);
		Near(new Vector3(0, 20, 0), spear.rigidbody.velocity);
		GameObject dirt = Assert.Single(Clones("dirt"));
		Assert.Equal(-15, dirt.transform.position.y);
		Assert.Equal(50, dirt.rigidbody.velocity.y, 3);
		Near(new Vector3(0, -5, 0), Assert.Single(Clones("hail")).rigidbody.velocity);
		Near(new Vector3(0, -5, 0), Assert.Single(Clones("meteor")).rigidbody.velocity);
		Near(new Vector3(0, -10, 0), Assert.Single(Clones("cage")).rigidbody.velocity);
		Assert.All(Clones("snowball"), s => Assert.Equal(s.transform.position.x > 0 ? -50 : 50, s.rigidbody.velocity.x));
		Assert.All(Clones("fish"), f => Near(new Vector3(10, 15, 0), f.rigidbody.velocity));
		Assert.All(Clones("crate"), c => Near(new Vector3(-10, 8, 0), c.constantForce.force));
		Assert.All(Clones("wave"), w => Assert.InRange(w.transform.localScale.x, 2, 2.75f));
		// The copy is found by its name, and its sound comes from its own AudioSource, repointed
		// when the meteor was copied.
		Do("touch meteor(Clone)");
		Assert.Contains("meteor(Clone)", AudioSource.played);

		Vector3 wave = Clones("wave")[0].transform.position;
		Vector3 tornado = GameObject.Find("Tornado").transform.forward;
		float water = GameObject.Find("Water").transform.position.y;
		Do("wait 2");
		Assert.Equal(2, Clones("spear").Length);
		Near(wave + new Vector3(20, 0, 0), Clones("wave")[0].transform.position);
		// Turning forward about the up axis by 6 radians over 2 s gives x cos 6 + z sin 6 and z
		// cos 6 − x sin 6.
		Near(new Vector3(tornado.x * System.MathF.Cos(6) + tornado.z * System.MathF.Sin(6), 0, tornado.z * System.MathF.Cos(6) - tornado.x * System.MathF.Sin(6)), GameObject.Find("Tornado").transform.forward);
		Assert.Equal(water + 0.25f, GameObject.Find("Water").transform.position.y, 3);
		Do("axis Horizontal 1", "wait 5");
		Near(new Vector3(Player.transform.position.x, 20, -5), GameObject.Find("Cages").transform.position);
	}

	[Fact]
	public void BreakingAJointDropsEveryPieceOfThatRope() {
		Start();
		Do("click New Game");
		foreach(string rope in new[] { "", "2", "3", "4" }){
			// Each rope is checked before its own break but after the earlier ones broke, so a
			// break must drop only the pieces with its own tag.
			Assert.All(GameObject.FindGameObjectsWithTag("ropePiece" + rope), p => Assert.False(p.rigidbody.useGravity));
			Do("break Rope" + rope);
			Assert.All(GameObject.FindGameObjectsWithTag("ropePiece" + rope), p => Assert.True(p.rigidbody.useGravity));
		}
	}

	[Fact]
	public void TimedForcesStartAfterTheirWait() {
		Start();
		// The Wait force is expected to start between 4.9 and 5.1 s, and the falling block between
		// 9.9 and 10.1 s.
		Do("click New Game", "wait 4.9");
		Assert.False(Get<ConstantForce>("Wait").enabled);
		Do("wait 0.2");
		Assert.True(Get<ConstantForce>("Wait").enabled);
		Do("wait 4.8");
		Assert.Equal(0, Get<Rigidbody>("Falling Block").velocity.y);
		Do("wait 0.2");
		Assert.True(Get<Rigidbody>("Falling Block").velocity.y < -5);
	}

	[Fact]
	public void LightningHidesTheFlashAndThundersFromARandomSpot() {
		Start();
		Do("click New Game", "wait 2.1");
		Assert.False(Get<GUITexture>("Lightning").enabled);
		Assert.Contains("Thunder", AudioSource.played);
		Vector3 thunder = GameObject.Find("Thunder").transform.position;
		Assert.True(thunder.y == 0 && thunder.x >= -100 && thunder.x < 100 && thunder.z >= -100 && thunder.z < 100);
		Do("wait 1.5");
		Assert.True(Get<GUITexture>("Lightning").enabled);
	}

	[Fact]
	public void PauseStopsTheTimers() {
		Start();
		// Paused from the level's start, the 250 frames of the wait each have deltaTime 0, so no
		// timer moves; the time bound allows for the frames before the pause.
		Do("click New Game", "press Pause");
		float water = GameObject.Find("Water").transform.position.y;
		Do("wait 5");
		Assert.False(Get<MeshRenderer>("Go!").enabled);
		Assert.True(Get<scoreHolder>("scoreHolder").time < 0.05f);
		Assert.Empty(Clones("spear"));
		Assert.Equal(water, GameObject.Find("Water").transform.position.y);
		Do("press Pause", "wait 4.1");
		Assert.True(Get<MeshRenderer>("Go!").enabled);
	}

	[Fact]
	public void DiminusJumpsRollsAndDiesItsOwnWay() {
		Start("win=1");
		// Diminus jumps to 150 where Minimus reaches 60, and rolls at 5.5 per axis where Minimus
		// reaches 10.
		Do("click Pig Mode?", "click New Game", "wait 6", "press Jump", "axis Vertical 1", "axis Horizontal -1", "wait 1");
		Near(new Vector3(0, 150, 0), Player.rigidbody.velocity);
		Near(new Vector3(5.5f, 0, 5.5f), Player.rigidbody.angularVelocity);
		Do("axis Vertical -1", "axis Horizontal 1", "wait 1");
		Near(new Vector3(0, 0, 0), Player.rigidbody.angularVelocity);
		Do("touch Death");
		Assert.Contains("Death: diminusDeath", AudioSource.played);
	}

	[Fact]
	public void GoalNeverLowersTheSavedLevelAndDoesNothingOnTheLastScene() {
		Play(2, 5);
		Do("touch Goal");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(new[] { "level=5" }, File.ReadAllLines("PlayerPrefs.txt"));
		Assert.Equal(5, Get<cameraSettings>("cameraSettings").level);
		Play(18, 18);
		Do("touch Goal", "wait 0.02");
		// A goal placed on the end screen.
		GameObject deaths = GameObject.Find("Deaths");
		// These components have not started, so the next frame runs their Start before it delivers
		// the touch. A goal on scene 19 must leave both the scene and the save as they are.
		deaths.AddComponent<LevelWin>().winSound = deaths.AddComponent<AudioSource>();
		Do("touch Deaths");
		Assert.Equal(19, Application.loadedLevel);
		Assert.DoesNotContain("level=20", File.ReadAllLines("PlayerPrefs.txt"));
	}

	[Fact]
	public void MusicIsQuieterOnTheLastLevels() {
		Play(16, 16);
		Do("wait 0.02");
		Assert.Equal(0.4f, Get<AudioSource>("Music").volume);
	}
}
