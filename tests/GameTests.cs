// A test for each part of the game through the real scripts in the example's scenes, then the rules they rest on.
// One class, so that the tests, which share the engine's one loaded level, run one after another.
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Scenes;

/// <summary>
/// Every test starts from a freshly loaded level 1 and drives it only through simulated key
/// presses, mouse input, placements and frame steps. It then checks positions, velocities, animator
/// parameters, audio sources and the loaded level index. The helpers combine placement and presses
/// into the setups that recur: carrying an item, and making the dog appear by handing over the
/// bone. The facts after EndingEventsAndButtons test the edge rules of the same scripts: jump and
/// move thresholds, one item at a time, once-only hand-overs and a destroyed bird.
/// </summary>
public class GameTests {
	/// <summary>
	/// The constructor runs before each fact, so the held-key set is emptied and level 1 is
	/// reloaded every time, with 30 frames run before any test acts.
	/// </summary>
	public GameTests () {
		Install ();
		Input.held.Clear ();
		Host.Load (1);
		Host.Frame (30);
	}

	static Vector3 Position (string name) => Get (name).transform.position;
	/// <summary>
	/// An item counts as carried only while the pickUpPosition object is its transform's parent.
	/// </summary>
	static bool Carried (string item) => Get (item).transform.parent == Get ("pickUpPosition").transform;

	/// <summary>
	/// The item argument is never read, so which item is picked up depends only on the x where the
	/// player stands when X is pressed.
	/// </summary>
	static void Carry (string item, float x) {
		Place ("Player", x);
		Press (KeyCode.X);
	}

	/// <summary>
	/// Taking the bone from x -33 to x 16 and running two frames makes a "dog" object appear, which
	/// DogFollowsJumpsAndScaresTheBear finds at (11.25, -10.9).
	/// </summary>
	static void SpawnDog () {
		Carry ("Bone", -33f);
		Place ("Player", 16f, -11.5f, 2);
	}

	[Fact]
	public void TitleFillsTheViewAndTheStartButtonLoadsTheLevel () {
		Host.Load (0);
		Host.Frame ();
		// Twice the orthographic size is the full view height, so the title sprite must be exactly
		// as tall as the view, to three decimals.
		Assert.Equal (Camera.main.orthographicSize * 2f, Get<SpriteRenderer> ("Title").bounds.size.y, 3);
		var play1 = Get ("StartButton").transform.Find ("play1").gameObject;
		Input.mousePosition = new Vector3 (400f, 180f);
		Host.Frame ();
		Assert.True (play1.activeSelf);
		// Releasing the mouse away from the button hides play1 and keeps level 0, while a release
		// over it at (400, 180) loads level 1.
		Input.mousePosition = new Vector3 (400f, 500f);
		Input.mouseReleased = true;
		Host.Frame ();
		Assert.False (play1.activeSelf);
		Assert.Equal (0, Application.loadedLevel);
		Input.mousePosition = new Vector3 (400f, 180f);
		Input.mouseReleased = true;
		Host.Frame ();
		Assert.Equal (1, Application.loadedLevel);
		Host.Load (0);
		Get ("PlayButton").SendMessage ("loadLevel1");
		Host.Frame ();
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void WalkingJumpingAndTheLeaves () {
		var body = Get<Rigidbody2D> ("Player");
		var player = Get<PlayerController> ("Player");
		// One press sets x velocity to -5 and flips the scale to -1, and the next frame without
		// the key brings velocity back to 0 and clears isWalking.
		Press (KeyCode.LeftArrow);
		Assert.Equal (-5f, body.velocity.x);
		Assert.Equal (-1f, Get ("Player").transform.localScale.x);
		Host.Frame ();
		Assert.Equal (0f, body.velocity.x);
		Assert.False (Get<Animator> ("Player").GetBool ("isWalking"));
		Press (KeyCode.Z);
		Assert.Equal (12f, body.velocity.y);
		Assert.True (player.isJumping && player.jumpAudio.isPlaying);
		// A second Z while airborne at y -8 gives no upward velocity, and landing at y -11.5
		// clears isJumping.
		Place ("Player", -44f, -8f, 30);
		body.velocity = new Vector2 (0f, 0f);
		Press (KeyCode.Z);
		Assert.Equal (0f, body.velocity.y);
		Place ("Player", -44f, -11.5f, 1);
		Assert.False (player.isJumping);
		// The right arrow stays held for the rest of the test, and the leaves sound plays at x -40
		// but has stopped at x -43.
		Input.held.Add (KeyCode.RightArrow);
		Place ("Player", -40f, -11.5f, 2);
		Assert.True (player.leavesAudio.isPlaying);
		Place ("Player", -43f, -11.5f, 2);
		Assert.False (player.leavesAudio.isPlaying);
	}

	[Fact]
	public void CameraFollowsAndStopsAtTheEdges () {
		Place ("Player", 0f, 0f);
		Assert.Equal (0f, Camera.main.transform.position.x);
		Place ("Player", -48f);
		// The expected x is the left edge -50 plus 5·4/3 ≈ 6.667, which is about -43.333; the
		// right edge mirrors it at about 43.333, while y is held at -10 and 10.
		Assert.Equal (-50f + 5f * 4f / 3f, Camera.main.transform.position.x, 3);
		Assert.Equal (-10f, Camera.main.transform.position.y, 3);
		Place ("Player", 48f, 14f);
		Assert.Equal (50f - 5f * 4f / 3f, Camera.main.transform.position.x, 3);
		Assert.Equal (10f, Camera.main.transform.position.y, 3);
	}

	[Fact]
	public void ParallaxFollowsTheCameraAndThePlayersHeight () {
		Place ("Player", 10f, -9.5f);
		// With the player at x 10, hills x is -10/73.42·10 ≈ -1.362 and hills y is 1 for a player
		// height of -9.5.
		Assert.Equal (-10f / 73.42f * 10f, Position ("Hills").x, 3);
		Assert.Equal (1f, Position ("Hills").y, 3);
	}

	[Fact]
	public void PickUpAndPutDown () {
		Carry ("Egg", -31f);
		Assert.True (Carried ("Egg"));
		Assert.Equal (Position ("pickUpPosition"), Position ("Egg"));
		Assert.True (GameManager.instance.pickup.isPlaying);
		Assert.Equal (1f, Get<Animator> ("Player").GetLayerWeight (1));
		Host.Frame (30);
		Press (KeyCode.X);
		Assert.Null (Get ("Egg").transform.parent);
		// Putting the item down leaves it 0.95 below the carry point and sets the carry layer's
		// weight back to 0.
		Assert.Equal (Position ("pickUpPosition").y - 0.95f, Position ("Egg").y, 3);
		Assert.Equal (0f, Get<Animator> ("Player").GetLayerWeight (1));
	}

	[Fact]
	public void OneWayPlatformsOpenWhileInside () {
		// The platform's collider is a trigger while the player is at x -36 and solid again at x
		// -44, and the dog's platform does the same for the dog.
		Place ("Player", -36f);
		Assert.True (Get<Collider2D> ("Platform").isTrigger);
		Place ("Player", -44f);
		Assert.False (Get<Collider2D> ("Platform").isTrigger);
		SpawnDog ();
		Place ("dog", 20f, -10.9f, 1);
		Assert.True (Get<Collider2D> ("DogPlatform").isTrigger);
		Place ("dog", 15f, -10.9f, 1);
		Assert.False (Get<Collider2D> ("DogPlatform").isTrigger);
	}

	[Fact]
	public void DeathZoneReloadsTheLevel () {
		var player = Get ("Player");
		Place ("Player", 44f, -11.5f, 1);
		// The old Player reference compares equal to null once destroyed, and the reloaded Player
		// starts again at x -44.
		Assert.True (player == null);
		Assert.Equal (-44f, Position ("Player").x);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void BirdEggAndFeather () {
		// The bird moves through stages 1 to 5 in order: player near, 40 frames, egg brought to x
		// -24, 60 frames at x -20, then X. After 130 more frames the bird is gone and feth sits at
		// MaoTree.
		Place ("Player", -28f, -11.5f, 1);
		Assert.Equal (1, Get<BirdController> ("bird").stage);
		Host.Frame (40);
		Assert.Equal (2, Get<BirdController> ("bird").stage);
		Carry ("Egg", -31f);
		Place ("Player", -24f, -11.5f, 2);
		Assert.Equal (3, Get<BirdController> ("bird").stage);
		Place ("Player", -20f, -11.5f, 60);
		Assert.Equal (4, Get<BirdController> ("bird").stage);
		Press (KeyCode.X);
		Host.Frame ();
		Assert.True (GameManager.instance.interact.isPlaying);
		Assert.Equal (5, Get<BirdController> ("bird").stage);
		Host.Frame (130);
		Assert.Null (Get ("bird"));
		Assert.Equal (Position ("MaoTree"), Position ("feth"));
	}

	[Fact]
	public void NutKeyChestMapAndTheEnding () {
		Place ("Player", 2f);
		// Comparing text forms tolerates float differences hidden by the string's rounding.
		Assert.Equal (new Vector3 (2.69f, -12.13f).ToString (), Position ("nut").ToString ());
		// X at x 2 takes the nut and X at x 5 gives it to the squirrel, whose key then lies 0.85
		// to its right.
		Press (KeyCode.X);
		Place ("Player", 5f);
		Press (KeyCode.X);
		Host.Frame ();
		Assert.Null (Get ("nut"));
		Assert.True (Get<Animator> ("Squirrel").GetBool ("int"));
		Assert.Equal (Position ("Squirrel").x + 0.85f, Position ("key").x, 3);
		Carry ("key", 5.6f);
		Place ("Player", 8f);
		Press (KeyCode.X);
		Host.Frame ();
		Assert.Null (Get ("key"));
		Assert.True (Get<Animator> ("Chest").GetBool ("open"));
		Assert.Equal (Position ("Chest"), Position ("Map(Clone)"));
		// Taking the map starts a delayed load: after 20 frames the level is still 1, and after 30
		// in all it is 2.
		Press (KeyCode.X);
		Host.Frame (20);
		Assert.Equal (1, Application.loadedLevel);
		Host.Frame (10);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void DogFollowsJumpsAndScaresTheBear () {
		SpawnDog ();
		Assert.Equal (new Vector3 (11.25f, -10.9f).ToString (), Position ("dog").ToString ());
		Host.Frame ();
		Assert.Equal (5f, Get<Rigidbody2D> ("dog").velocity.x);
		// The dog stops after reaching x 15, jumps toward a player above it at y -7.8, and ends
		// the jump on landing at y -7.3.
		Place ("dog", 15f, -10.9f, 50);
		Assert.Equal (0f, Get<Rigidbody2D> ("dog").velocity.x);
		Place ("Player", 20f, -7.8f, 1);
		Assert.True (Get<DogController> ("dog").isJumping);
		Place ("dog", 20f, -7.3f, 1);
		Assert.False (Get<DogController> ("dog").isJumping);
		// The bear roars at player x 30 but not at 26, and the dog reaching x 29.5 makes it run
		// with a trigger collider while the dog barks and stops.
		Place ("Player", 30f, -11.5f, 1);
		Assert.True (Get<Animator> ("Bear").GetBool ("isRoaring"));
		Place ("Player", 26f, -11.5f, 1);
		Assert.False (Get<Animator> ("Bear").GetBool ("isRoaring"));
		Place ("dog", 29.5f, -10.9f, 1);
		Assert.True (Get<Animator> ("Bear").GetBool ("run") && Get<Collider2D> ("Bear").isTrigger);
		Assert.True (Get<Animator> ("dog").GetBool ("bark") && Get<AudioSource> ("dog").isPlaying);
		Assert.Equal (0f, Get<Rigidbody2D> ("dog").velocity.x);
		Place ("Player", 24f);
		Press (KeyCode.X);
		Host.Frame ();
		Assert.Null (Get ("bone"));
		Assert.True (Get<Animator> ("DogInt").GetBool ("int"));
	}

	[Fact]
	public void FeatherToTheMoleOpensTheDoor () {
		Place ("Player", -28f, -11.5f, 40);
		Carry ("Egg", -31f);
		Place ("Player", -24f, -11.5f, 60);
		Place ("Player", -20f);
		Press (KeyCode.X);
		Host.Frame (130);
		Carry ("feth", -14f);
		Place ("Player", -4f);
		Press (KeyCode.X);
		Host.Frame ();
		Assert.Null (Get ("feth"));
		Assert.True (Get<Animator> ("Mole").GetBool ("int"));
		Assert.True (Get<Collider2D> ("Door").isTrigger && Get<Animator> ("Door").GetBool ("open"));
		Assert.True (Get<AudioSource> ("Door").isPlaying);
	}

	[Fact]
	public void EndingEventsAndButtons () {
		Host.Load (2);
		Host.Frame ();
		// setTriggerEnding sets EndingStory's ending parameter, and setDisable removes EndingFade.
		Get ("EndingFade").SendMessage ("setTriggerEnding");
		Assert.True (Get<Animator> ("EndingStory").GetBool ("ending"));
		Get ("EndingFade").SendMessage ("setDisable");
		Assert.Null (Get ("EndingFade"));
		// Console output is captured because each opened URL is written there as an OpenURL line,
		// and it is restored before the assertion.
		var printed = new StringWriter ();
		var console = Console.Out;
		Console.SetOut (printed);
		Get ("HomePage").SendMessage ("openHomePage");
		Get ("Weibo").SendMessage ("openWeibo");
		Console.SetOut (console);
		Assert.Equal ("OpenURL http://homepage.example/\nOpenURL http://weibo.com/example_user/\n", printed.ToString ());
	}

	[Fact]
	public void Player_JumpsOnlyAfterLandingAndJumpDelta_AndLandsOnlyOnBackground () {
		var player = Get<PlayerController> ("Player");
		Press (KeyCode.Z);
		// After landing at x -44, an immediate second Z does not start a new jump.
		Place ("Player", -1f, -9f, 1);
		Assert.True (player.isJumping);
		Place ("Player", -44f, -11.5f, 1);
		Assert.False (player.isJumping);
		Press (KeyCode.Z);
		Assert.False (player.isJumping);
	}

	[Fact]
	public void PickUp_OneItemAtATime_AndNoPutDownMidJump () {
		Carry ("Egg", -31f);
		// While the egg is held, X beside the bone does not take it, and after 30 frames X in
		// mid-jump keeps the egg carried.
		Place ("Player", -33f, -11.5f, 5);
		Press (KeyCode.X);
		Assert.False (Carried ("Bone"));
		Host.Frame (30);
		Press (KeyCode.Z);
		Place ("Player", -33f, -8f);
		Press (KeyCode.X);
		Assert.True (Carried ("Egg"));
	}

	[Fact]
	public void Bird_NestWaitsForStage4_AndADestroyedBirdIsNull () {
		Carry ("Egg", -31f);
		Place ("Player", -20f);
		// Dropping the egg at the nest before stage 4 leaves stage at 0, and the destroyed bird's
		// stage stays 0 when the egg is brought to x -24 again.
		Press (KeyCode.X);
		Host.Frame ();
		var bird = Get<BirdController> ("bird");
		Assert.Equal (0, bird.stage);
		UnityEngine.Object.Destroy (bird.gameObject);
		Carry ("Egg", -20f);
		Place ("Player", -24f, -11.5f, 2);
		Assert.Equal (0, bird.stage);
	}

	[Fact]
	public void Dog_StillWithinMoveThreshold_AndJumpsTowardAPlayerAboveJumpThreshold () {
		SpawnDog ();
		var body = Get<Rigidbody2D> ("dog");
		// With the player left at x 16, a gap of 1.7 keeps the dog still and a gap of 1.9 makes it
		// move. A player at y -9.7 makes it jump with velocity 12, while y -9.9 does not.
		Place ("dog", 14.3f, -10.9f, 50);
		Assert.Equal (0f, body.velocity.x);
		Place ("dog", 14.1f, -10.9f, 1);
		Assert.Equal (5f, body.velocity.x);
		Place ("Player", 12f, -9.9f, 1);
		Assert.False (Get<DogController> ("dog").isJumping);
		Place ("Player", 12f, -9.7f, 1);
		Assert.True (Get<DogController> ("dog").isJumping);
		Assert.Equal (12f, body.velocity.y);
	}

	[Fact]
	public void Bear_TheDogEndsItOnce_EvenWithThePlayerNear () {
		SpawnDog ();
		Place ("Player", 30f, -11.5f, 1);
		Place ("dog", 29.5f, -10.9f, 1);
		Assert.True (Get<Animator> ("Bear").GetBool ("run"));
		Place ("dog", 15f, -10.9f, 1);
		Place ("Player", 26f, -11.5f, 1);
		// Once the dog has sent the bear running, isRoaring stays true at player x 26, where
		// DogFollowsJumpsAndScaresTheBear saw it turn false.
		Assert.True (Get<Animator> ("Bear").GetBool ("isRoaring"));
	}

	[Fact]
	public void HandOvers_NothingWithoutTheItem_AndOnlyOnce () {
		// X with empty hands at each hand-over zone sets no parameter and plays no interact sound.
		foreach (var (zone, x, parameter) in new[] { ("Squirrel", 5f, "int"), ("Chest", 8f, "open"), ("Mole", -4f, "int"), ("DogInt", 24f, "int") }) {
			Place ("Player", x);
			Press (KeyCode.X);
			Assert.False (Get<Animator> (zone).GetBool (parameter));
		}
		Assert.False (GameManager.instance.interact.isPlaying);
		Carry ("Bone", -33f);
		Place ("Player", 24f);
		Press (KeyCode.X);
		Assert.True (GameManager.instance.interact.isPlaying);
		GameManager.instance.interact.Stop ();
		Host.Frame (30);
		// A second X at the dog's zone after the bone is given no longer plays the interact sound.
		Press (KeyCode.X);
		Assert.False (GameManager.instance.interact.isPlaying);
	}
}
