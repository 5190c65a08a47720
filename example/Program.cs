// The start: does the host's part of Unity's player for the whole game. It builds the scenes, places,
// presses and reads; what the game does, a script in src/ does. One line a step, read from the objects.
using System;
using UnityEngine;
using static Scenes;

// Names layer 8 and gives the host the three scene builders, which must happen before any Load.
Install ();
// Builds scene 0, the title; the behaviours it adds do not start until a frame runs.
Host.Load (0);
// The first frame calls Start on every enabled behaviour the load built, then FixedUpdate, trigger
// messages and Update.
Host.Frame ();
var view = Camera.main;
// The stub's bounds divide the sprite's 420 x 315 pixels by 21 pixels per unit, giving 20 x 15
// units at scale 1. The camera shows 2 × 5 × (800 / 600) ≈ 13.33 by 10.
var title = Get<SpriteRenderer> ("Title").bounds.size;
Say ($"title sprite {title.x:0.##} x {title.y:0.##}, camera view {2f * view.orthographicSize * view.aspect:0.##} x {2f * view.orthographicSize:0.##}");
var play1 = Get ("StartButton").transform.Find ("play1").gameObject;
// Through the stub camera at the origin, pixel (400, 180) maps to world (0, -2), the centre of the
// start button; 500 in y maps to about 3.33, above the button.
Input.mousePosition = new Vector3 (400f, 180f);
Host.Frame ();
Say ($"mouse over the start button: play1 shown {play1.activeSelf}");
Input.mousePosition = new Vector3 (400f, 500f);
// The host clears mouseReleased at the end of every frame, so each release is set again just
// before the frame that should see it.
Input.mouseReleased = true;
Host.Frame ();
// A LoadLevel call takes effect only at the end of the frame that made it, so loadedLevel read
// after that frame already shows any switch.
Say ($"left button released off the button (mistake): play1 shown {play1.activeSelf}, scene {Application.loadedLevel}");
Input.mousePosition = new Vector3 (400f, 180f);
Input.mouseReleased = true;
Host.Frame ();
Say ($"left button released over it: scene {Application.loadedLevel}");

// Thirty frames are 0.6 s at 0.02 s each, so the newly built level has started before any key is
// pressed.
Host.Frame (30);
// Press holds the key for one frame only, so each reading below comes from that single frame.
Press (KeyCode.RightArrow);
Say ($"right arrow: {Walking ()}");
Press (KeyCode.LeftArrow);
Say ($"left arrow: {Walking ()}");
// With no key held, one frame shows what the controller does once input stops.
Host.Frame ();
Say ($"no arrow: {Walking ()}");
Press (KeyCode.Z);
Say ($"Z on the ground: velocity y {Get<Rigidbody2D> ("Player").velocity.y}, jumping {Get<PlayerController> ("Player").isJumping}, jump sound {Get<PlayerController> ("Player").jumpAudio.isPlaying}");
// Place runs one frame, then the velocity is cleared by hand, because the stub body keeps whatever
// velocity the jump left. The next press therefore meets the player as if at the top of a jump,
// 3.5 above the walking line.
Place ("Player", -44f, -8f, 1);
Get<Rigidbody2D> ("Player").velocity = new Vector2 (0f, 0f);
Press (KeyCode.Z);
Say ($"Z again at the top of the jump (mistake): velocity y {Get<Rigidbody2D> ("Player").velocity.y}, jumping {Get<PlayerController> ("Player").isJumping}");
// Placing the player back at the walking line puts both of its ground points around the ground's
// top, and the one frame lets the controller see this.
Place ("Player", -44f, -11.5f, 1);
Say ($"back on the ground: jumping {Get<PlayerController> ("Player").isJumping}");
// The arrow stays held through both Place calls, so the player is walking as it enters the tree
// zone at -40 and as it leaves. At -43 the gap of 3 is not under the 1.5 that the two half widths
// add up to, so the host sends the exit message.
Input.held.Add (KeyCode.RightArrow);
Place ("Player", -40f, -11.5f, 2);
Say ($"walking on the tree: leaves sound {Get<PlayerController> ("Player").leavesAudio.isPlaying}");
Place ("Player", -43f, -11.5f, 2);
Say ($"walking off the tree: leaves sound {Get<PlayerController> ("Player").leavesAudio.isPlaying}");
Input.held.Clear ();

// The background is 100 units wide, from x -50 to 50, and the view is about 13.33 wide, so these
// two spots are near both ends of the level.
foreach (var x in new[] { -48f, 48f }) {
	Place ("Player", x);
	Say ($"player at {Get ("Player").transform.position}: camera at {Camera.main.transform.position}");
	Say ($"camera at x {Camera.main.transform.position.x:0.##}: hills at {Get ("Hills").transform.position}");
}
// A y of -8 is 3.5 above the walking line, which shows how the hills follow the player's height.
Place ("Player", 48f, -8f);
Say ($"player 3.5 higher: hills at {Get ("Hills").transform.position}");

// The death zone spans x 43 to 45, so a player at 44 overlaps it; the following 30 frames give the
// scene time to reload.
Place ("Player", 44f, -11.5f, 1);
Host.Frame (30);
// A load marks every old object destroyed and runs the builder again, so Get returns the newly
// built player, not the one that entered the zone.
Say ($"player entered the death zone: scene {Application.loadedLevel} built anew, player at {Get ("Player").transform.position}");

// At x -36 the player is inside the trigger zone under the platform; at -44 it is 8 away, beyond
// the zone's 1.5 reach.
Place ("Player", -36f);
Say ($"player under the one-way platform: its collider a trigger {Get<Collider2D> ("Platform").isTrigger}");
Place ("Player", -44f);
Say ($"player away: its collider a trigger {Get<Collider2D> ("Platform").isTrigger}");

// The egg sits at (-31, -12) with a 0.6 box, which the player's 1 x 2 box at the walking line
// overlaps.
Place ("Player", -31f);
Press (KeyCode.X);
Say ($"X near the egg: {Carried ("Egg")}, pickup sound {GameManager.instance.pickup.isPlaying}");
Place ("Player", -33f, -11.5f, 5);
Press (KeyCode.X);
// Get ("Bone") finds the bone by its name. parent?.name gives "nothing" when it has no parent.
Say ($"X near the bone while carrying (mistake): bone under {Get ("Bone").transform.parent?.name ?? "nothing"}, {Carried ("Egg")}");
// The stub body never moves by itself, so the Place at y -8 below keeps the player in the air for
// its 30 frames and for the X press after them.
Host.Frame (30);
Press (KeyCode.Z);
Place ("Player", -33f, -8f);
Press (KeyCode.X);
Say ($"X mid-jump (mistake): jumping {Get<PlayerController> ("Player").isJumping}, {Carried ("Egg")}");
Place ("Player", -31f, -11.5f, 1);
Press (KeyCode.X);
// The stub animator reads 0 for a layer whose weight was never set.
Say ($"X on the ground: egg put down at {Get ("Egg").transform.position}, under {Get ("Egg").transform.parent?.name ?? "nothing"}, carrying weight {Get<Animator> ("Player").GetLayerWeight (1)}");

// Bird trigger 1 spans x -29 to -27.
Place ("Player", -28f, -11.5f, 1);
Say ($"player enters bird trigger 1: bird stage {Get<BirdController> ("bird").stage}");
// Forty frames are 0.8 s. Target 0 is at (-24, -9), 3 below the bird's start at (-24, -6).
Host.Frame (40);
Say ($"bird at target 0: stage {Get<BirdController> ("bird").stage}, at {Get ("bird").transform.position}");
// The player goes back to pick up the egg, then carries it to -24, where the zone in front of the
// bird lies.
Place ("Player", -31f);
Press (KeyCode.X);
Place ("Player", -24f, -11.5f, 2);
Say ($"egg carried in front of the bird: stage {Get<BirdController> ("bird").stage}");
Host.Frame (60);
Say ($"bird at target 1: stage {Get<BirdController> ("bird").stage}, at {Get ("bird").transform.position}");
Place ("Player", -20f);
Say ($"egg still carried in the nest (mistake): stage {Get<BirdController> ("bird").stage}, interact sound {GameManager.instance.interact.isPlaying}");
Press (KeyCode.X);
Host.Frame ();
Say ($"egg left in the nest: interact sound {GameManager.instance.interact.isPlaying}, stage {Get<BirdController> ("bird").stage}");
// 130 frames are 2.6 s. The last target, (-8, -11), lies past the mao tree zone at x -14.
Host.Frame (130);
// The bird object is named "Bird", so Get ("bird") falls back to its tag. Destroyed objects leave
// the host's list, so a bird that is gone reads as null. The feather clone is found by its tag,
// "feth".
Say ($"bird past the mao tree: bird gone {Get ("bird") == null}, falling {Get<Animator> ("MaoTree").GetBool ("fall")}, feather at {Get ("feth").transform.position}");

Place ("Player", -14f);
Press (KeyCode.X);
Place ("Player", -4f);
// Stub audio keeps playing until it is stopped, so the sound is stopped here and isPlaying below
// shows only what this press did.
GameManager.instance.interact.Stop ();
Press (KeyCode.X);
// The door stands at x -1, near the mole zone at -4, whose int event calls doorOpen.
var door = Get ("Door");
Say ($"feather given to the mole: interact sound {GameManager.instance.interact.isPlaying}, feather gone {Get ("feth") == null}, mole int {Get<Animator> ("Mole").GetBool ("int")}");
Say ($"door: collider a trigger {door.GetComponent<Collider2D> ().isTrigger}, open {door.GetComponent<Animator> ().GetBool ("open")}, door sound {door.GetComponent<AudioSource> ().isPlaying}");

Place ("Player", -33f);
Press (KeyCode.X);
// Until now the dog exists only as a prefab; Get ("dog") finds its clone, named "Dog(Clone)",
// through the tag.
Place ("Player", 16f, -11.5f, 2);
Say ($"bone carried into the spawn zone: appear {Get<Animator> ("DogSpawn").GetBool ("appear")}, dog at {Get ("dog").transform.position}");
Host.Frame (60);
Say ($"player 4.75 away: dog velocity x {Get<Rigidbody2D> ("dog").velocity.x}");
// The dog's ground points lie 1.5 and 1.7 below it, so at y -10.9 they straddle the ground's top
// at -12.5.
Place ("dog", 15f, -10.9f, 1);
Say ($"dog 1 from the player: velocity x {Get<Rigidbody2D> ("dog").velocity.x}, walking {Get<Animator> ("dog").GetBool ("isWalking")}");
// At y -7.8 the player's ground points, at -8.7 and -8.9, straddle the platform's top at -8.8.
Place ("Player", 20f, -7.8f, 1);
Say ($"player up on the platform: dog jumping {Get<DogController> ("dog").isJumping}, velocity y {Get<Rigidbody2D> ("dog").velocity.y}");
// At y -10.4 the top of the dog's box, -9.9, sits above the top of the zone under its platform at
// -10, and the box still overlaps that zone.
Place ("dog", 20f, -10.4f, 1);
Say ($"dog rising under its one-way platform: its collider a trigger {Get<Collider2D> ("DogPlatform").isTrigger}, dog jumping {Get<DogController> ("dog").isJumping}");
// At -7.3 the dog's lower point, -9.0, is inside the platform, and the bottom of its box, -7.8, is
// clear of the zone's top at -10, so the line after next reads the exit.
Place ("dog", 20f, -7.3f, 1);
Say ($"dog on the platform: jumping {Get<DogController> ("dog").isJumping}");
Say ($"dog above it: its collider a trigger {Get<Collider2D> ("DogPlatform").isTrigger}");
Place ("Player", 30f, -11.5f, 1);
Say ($"player near the bear without the dog: roaring {Get<Animator> ("Bear").GetBool ("isRoaring")}, bear sound {Get<AudioSource> ("Bear").isPlaying}");
// At 26 the player is 4 from the bear zone's centre at 30, beyond the 1.5 overlap reach.
Place ("Player", 26f, -11.5f, 1);
Say ($"player gone: roaring {Get<Animator> ("Bear").GetBool ("isRoaring")}");
// The sound is stopped again, so that only the dog's arrival decides isPlaying.
GameManager.instance.interact.Stop ();
// At 29.5 the dog's box, with half width 0.75, overlaps the bear zone.
Place ("dog", 29.5f, -10.9f, 1);
Say ($"dog arrives: interact sound {GameManager.instance.interact.isPlaying}, bear runs {Get<Animator> ("Bear").GetBool ("run")}, bear collider a trigger {Get<Collider2D> ("Bear").isTrigger}");
Say ($"dog: velocity x {Get<Rigidbody2D> ("dog").velocity.x}, scale x {Get ("dog").transform.localScale.x} (facing right), bark {Get<Animator> ("dog").GetBool ("bark")}, bark sound {Get<AudioSource> ("dog").isPlaying}");
Place ("Player", 24f);
Press (KeyCode.X);
// The bone is named "Bone", so Get ("bone") finds it by its tag.
Say ($"X with the bone at the dog: bone gone {Get ("bone") == null}, int {Get<Animator> ("DogInt").GetBool ("int")}");

Place ("Player", 8f);
Press (KeyCode.X);
Say ($"X at the chest without the key (mistake): open {Get<Animator> ("Chest").GetBool ("open")}");
// The nut tree zone is at x 2; its fall event calls createNut.
Place ("Player", 2f, -11.5f, 1);
Say ($"player enters the nut tree: falling {Get<Animator> ("NutTree").GetBool ("fall")}, nut at {Get ("nut").transform.position}");
Host.Frame (30);
Press (KeyCode.X);
Place ("Player", 5f);
Press (KeyCode.X);
Say ($"nut given to the squirrel: nut gone {Get ("nut") == null}, int {Get<Animator> ("Squirrel").GetBool ("int")}, key at {Get ("key").transform.position}");
Place ("Player", 5.6f);
Press (KeyCode.X);
Place ("Player", 8f);
Press (KeyCode.X);
// The map comes from Instantiate, which names a clone after the prefab with "(Clone)" added.
Say ($"X with the key at the chest: key gone {Get ("key") == null}, open {Get<Animator> ("Chest").GetBool ("open")}, chest sound {Get<AudioSource> ("Chest").isPlaying}, map at {Get ("Map(Clone)").transform.position}");
Press (KeyCode.X);
// Twenty frames are 0.4 s. A call made with Invoke runs in the first frame whose time has reached
// the due time.
Host.Frame (20);
Say ($"X with the map: scene {Application.loadedLevel} after 0.4 s");
Host.Frame (10);
Say ($"scene {Application.loadedLevel} after 0.6 s");

// One frame after the ending scene is built runs its Start calls.
Host.Frame ();
// SendMessage calls the named method on each behaviour of the object, whatever its access, as a
// clip's event would.
Get ("EndingFade").SendMessage ("setTriggerEnding");
Say ($"the ending's event setTriggerEnding: ending {Get<Animator> ("EndingStory").GetBool ("ending")}");
Get ("EndingFade").SendMessage ("setDisable");
Say ($"its event setDisable: its object shown {Get ("EndingFade") != null}");
Say ("home page button:");
// The stub's OpenURL only prints the address it is given.
Get ("HomePage").SendMessage ("openHomePage");
Say ("weibo button:");
Get ("Weibo").SendMessage ("openWeibo");

static void Say (string what) => Console.WriteLine (what);
// The sign of scale x shows which way the player faces; it is read together with the velocity and
// the walking flag.
static string Walking () => $"velocity x {Get<Rigidbody2D> ("Player").velocity.x}, walking {Get<Animator> ("Player").GetBool ("isWalking")}, scale x {Get ("Player").transform.localScale.x}";
// Gives the item's parent name, or "nothing" when it has no parent, together with the weight of
// animator layer 1.
static string Carried (string item) => $"{item} under {Get (item).transform.parent?.name ?? "nothing"}, carrying weight {Get<Animator> ("Player").GetLayerWeight (1)}";
