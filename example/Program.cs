// The start: does the host's part of Unity's player for the whole game. It builds the scenes, places,
// presses and reads; what each job does, a script in src/ does. One line a step, read from the objects.
using System;
using UnityEngine;
using static Scenes;

Install ();
Host.Load (0);
Host.Frame ();
var view = Camera.main;
var title = Get<SpriteRenderer> ("Title").bounds.size;
Say (1, $"title sprite {title.x:0.##} x {title.y:0.##}, camera view {2f * view.orthographicSize * view.aspect:0.##} x {2f * view.orthographicSize:0.##}");
var play1 = Get ("StartButton").transform.Find ("play1").gameObject;
Input.mousePosition = new Vector3 (400f, 180f);
Host.Frame ();
Say (1, $"mouse over the start button: play1 shown {play1.activeSelf}");
Input.mousePosition = new Vector3 (400f, 500f);
Input.mouseReleased = true;
Host.Frame ();
Say (1, $"left button released off the button (mistake): play1 shown {play1.activeSelf}, scene {Application.loadedLevel}");
Input.mousePosition = new Vector3 (400f, 180f);
Input.mouseReleased = true;
Host.Frame ();
Say (1, $"left button released over it: scene {Application.loadedLevel}");

Host.Frame (30);
Press (KeyCode.RightArrow);
Say (2, $"right arrow: {Walking ()}");
Press (KeyCode.LeftArrow);
Say (2, $"left arrow: {Walking ()}");
Host.Frame ();
Say (2, $"no arrow: {Walking ()}");
Press (KeyCode.Z);
Say (2, $"Z on the ground: velocity y {Get<Rigidbody2D> ("Player").velocity.y}, jumping {Get<PlayerController> ("Player").isJumping}, jump sound {Get<PlayerController> ("Player").jumpAudio.isPlaying}");
Place ("Player", -44f, -8f, 1);
Get<Rigidbody2D> ("Player").velocity = new Vector2 (0f, 0f);
Press (KeyCode.Z);
Say (2, $"Z again at the top of the jump (mistake): velocity y {Get<Rigidbody2D> ("Player").velocity.y}, jumping {Get<PlayerController> ("Player").isJumping}");
Place ("Player", -44f, -11.5f, 1);
Say (2, $"back on the ground: jumping {Get<PlayerController> ("Player").isJumping}");
Input.held.Add (KeyCode.RightArrow);
Place ("Player", -40f, -11.5f, 2);
Say (2, $"walking on the tree: leaves sound {Get<PlayerController> ("Player").leavesAudio.isPlaying}");
Place ("Player", -43f, -11.5f, 2);
Say (2, $"walking off the tree: leaves sound {Get<PlayerController> ("Player").leavesAudio.isPlaying}");
Input.held.Clear ();

foreach (var x in new[] { -48f, 48f }) {
	Place ("Player", x);
	Say (3, $"player at {Get ("Player").transform.position}: camera at {Camera.main.transform.position}");
	Say (4, $"camera at x {Camera.main.transform.position.x:0.##}: hills at {Get ("Hills").transform.position}");
}
Place ("Player", 48f, -8f);
Say (4, $"player 3.5 higher: hills at {Get ("Hills").transform.position}");

Place ("Player", 44f, -11.5f, 1);
Host.Frame (30);
Say (7, $"player entered the death zone: scene {Application.loadedLevel} built anew, player at {Get ("Player").transform.position}");

Place ("Player", -36f);
Say (6, $"player under the one-way platform: its collider a trigger {Get<Collider2D> ("Platform").isTrigger}");
Place ("Player", -44f);
Say (6, $"player away: its collider a trigger {Get<Collider2D> ("Platform").isTrigger}");

Place ("Player", -31f);
Press (KeyCode.X);
Say (5, $"X near the egg: {Carried ("Egg")}, pickup sound {GameManager.instance.pickup.isPlaying}");
Place ("Player", -33f, -11.5f, 5);
Press (KeyCode.X);
Say (5, $"X near the bone while carrying (mistake): bone under {Get ("Bone").transform.parent?.name ?? "nothing"}, {Carried ("Egg")}");
Host.Frame (30);
Press (KeyCode.Z);
Place ("Player", -33f, -8f);
Press (KeyCode.X);
Say (5, $"X mid-jump (mistake): jumping {Get<PlayerController> ("Player").isJumping}, {Carried ("Egg")}");
Place ("Player", -31f, -11.5f, 1);
Press (KeyCode.X);
Say (5, $"X on the ground: egg put down at {Get ("Egg").transform.position}, under {Get ("Egg").transform.parent?.name ?? "nothing"}, carrying weight {Get<Animator> ("Player").GetLayerWeight (1)}");

Place ("Player", -28f, -11.5f, 1);
Say (8, $"player enters bird trigger 1: bird stage {Get<BirdController> ("bird").stage}");
Host.Frame (40);
Say (8, $"bird at target 0: stage {Get<BirdController> ("bird").stage}, at {Get ("bird").transform.position}");
Place ("Player", -31f);
Press (KeyCode.X);
Place ("Player", -24f, -11.5f, 2);
Say (8, $"egg carried in front of the bird: stage {Get<BirdController> ("bird").stage}");
Host.Frame (60);
Say (8, $"bird at target 1: stage {Get<BirdController> ("bird").stage}, at {Get ("bird").transform.position}");
Place ("Player", -20f);
Say (8, $"egg still carried in the nest (mistake): stage {Get<BirdController> ("bird").stage}, interact sound {GameManager.instance.interact.isPlaying}");
Press (KeyCode.X);
Host.Frame ();
Say (8, $"egg left in the nest: interact sound {GameManager.instance.interact.isPlaying}, stage {Get<BirdController> ("bird").stage}");
Host.Frame (130);
Say (8, $"bird past the mao tree: bird gone {Get ("bird") == null}, falling {Get<Animator> ("MaoTree").GetBool ("fall")}, feather at {Get ("feth").transform.position}");

Place ("Player", -14f);
Press (KeyCode.X);
Place ("Player", -4f);
GameManager.instance.interact.Stop ();
Press (KeyCode.X);
var door = Get ("Door");
Say (11, $"feather given to the mole: interact sound {GameManager.instance.interact.isPlaying}, feather gone {Get ("feth") == null}, mole int {Get<Animator> ("Mole").GetBool ("int")}");
Say (11, $"door: collider a trigger {door.GetComponent<Collider2D> ().isTrigger}, open {door.GetComponent<Animator> ().GetBool ("open")}, door sound {door.GetComponent<AudioSource> ().isPlaying}");

Place ("Player", -33f);
Press (KeyCode.X);
Place ("Player", 16f, -11.5f, 2);
Say (10, $"bone carried into the spawn zone: appear {Get<Animator> ("DogSpawn").GetBool ("appear")}, dog at {Get ("dog").transform.position}");
Host.Frame (60);
Say (10, $"player 4.75 away: dog velocity x {Get<Rigidbody2D> ("dog").velocity.x}");
Place ("dog", 15f, -10.9f, 1);
Say (10, $"dog 1 from the player: velocity x {Get<Rigidbody2D> ("dog").velocity.x}, walking {Get<Animator> ("dog").GetBool ("isWalking")}");
Place ("Player", 20f, -7.8f, 1);
Say (10, $"player up on the platform: dog jumping {Get<DogController> ("dog").isJumping}, velocity y {Get<Rigidbody2D> ("dog").velocity.y}");
Place ("dog", 20f, -10.4f, 1);
Say (6, $"dog rising under its one-way platform: its collider a trigger {Get<Collider2D> ("DogPlatform").isTrigger}, dog jumping {Get<DogController> ("dog").isJumping}");
Place ("dog", 20f, -7.3f, 1);
Say (10, $"dog on the platform: jumping {Get<DogController> ("dog").isJumping}");
Say (6, $"dog above it: its collider a trigger {Get<Collider2D> ("DogPlatform").isTrigger}");
Place ("Player", 30f, -11.5f, 1);
Say (10, $"player near the bear without the dog: roaring {Get<Animator> ("Bear").GetBool ("isRoaring")}, bear sound {Get<AudioSource> ("Bear").isPlaying}");
Place ("Player", 26f, -11.5f, 1);
Say (10, $"player gone: roaring {Get<Animator> ("Bear").GetBool ("isRoaring")}");
GameManager.instance.interact.Stop ();
Place ("dog", 29.5f, -10.9f, 1);
Say (10, $"dog arrives: interact sound {GameManager.instance.interact.isPlaying}, bear runs {Get<Animator> ("Bear").GetBool ("run")}, bear collider a trigger {Get<Collider2D> ("Bear").isTrigger}");
Say (10, $"dog: velocity x {Get<Rigidbody2D> ("dog").velocity.x}, scale x {Get ("dog").transform.localScale.x} (facing right), bark {Get<Animator> ("dog").GetBool ("bark")}, bark sound {Get<AudioSource> ("dog").isPlaying}");
Place ("Player", 24f);
Press (KeyCode.X);
Say (10, $"X with the bone at the dog: bone gone {Get ("bone") == null}, int {Get<Animator> ("DogInt").GetBool ("int")}");

Place ("Player", 8f);
Press (KeyCode.X);
Say (9, $"X at the chest without the key (mistake): open {Get<Animator> ("Chest").GetBool ("open")}");
Place ("Player", 2f, -11.5f, 1);
Say (9, $"player enters the nut tree: falling {Get<Animator> ("NutTree").GetBool ("fall")}, nut at {Get ("nut").transform.position}");
Host.Frame (30);
Press (KeyCode.X);
Place ("Player", 5f);
Press (KeyCode.X);
Say (9, $"nut given to the squirrel: nut gone {Get ("nut") == null}, int {Get<Animator> ("Squirrel").GetBool ("int")}, key at {Get ("key").transform.position}");
Place ("Player", 5.6f);
Press (KeyCode.X);
Place ("Player", 8f);
Press (KeyCode.X);
Say (9, $"X with the key at the chest: key gone {Get ("key") == null}, open {Get<Animator> ("Chest").GetBool ("open")}, chest sound {Get<AudioSource> ("Chest").isPlaying}, map at {Get ("Map(Clone)").transform.position}");
Press (KeyCode.X);
Host.Frame (20);
Say (9, $"X with the map: scene {Application.loadedLevel} after 0.4 s");
Host.Frame (10);
Say (9, $"scene {Application.loadedLevel} after 0.6 s");

Host.Frame ();
Get ("EndingFade").SendMessage ("setTriggerEnding");
Say (12, $"the ending's event setTriggerEnding: ending {Get<Animator> ("EndingStory").GetBool ("ending")}");
Get ("EndingFade").SendMessage ("setDisable");
Say (12, $"its event setDisable: its object shown {Get ("EndingFade") != null}");
Say (12, "home page button:");
Get ("HomePage").SendMessage ("openHomePage");
Say (12, "weibo button:");
Get ("Weibo").SendMessage ("openWeibo");

static void Say (int job, string what) => Console.WriteLine ($"job {job,2}: {what}");
static string Walking () => $"velocity x {Get<Rigidbody2D> ("Player").velocity.x}, walking {Get<Animator> ("Player").GetBool ("isWalking")}, scale x {Get ("Player").transform.localScale.x}";
static string Carried (string item) => $"{item} under {Get (item).transform.parent?.name ?? "nothing"}, carrying weight {Get<Animator> ("Player").GetLayerWeight (1)}";
