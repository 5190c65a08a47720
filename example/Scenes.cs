// The game's three scenes, built in code from the real scripts as Unity's scene files would join them.
// Art is a blank sprite. The level's walking line is y -11.5, on the ground at y -13.
using System;
using UnityEngine;

/// <summary>
/// Builds the three scenes in code and gives the example its host-side helpers for pressing keys
/// and for finding and placing objects. Host.Load runs a builder after marking the old objects
/// destroyed.
/// </summary>
public static class Scenes {
	/// <summary>
	/// This must run before the first Host.Load. Layer 8 is named here so that a lookup of
	/// "Background" gives 8, the layer of the ground and both platforms.
	/// </summary>
	public static void Install () {
		LayerMask.names[8] = "Background";
		Host.scenes = new Action[] { Title, Level, Ending };
	}

	// Host side: holds a key for one frame.
	public static void Press (KeyCode key) {
		// A key that was already in the held set, such as an arrow held by the caller, is released
		// after this frame too.
		Input.held.Add (key);
		Host.Frame ();
		Input.held.Remove (key);
	}

	// The active object of that name, else of that tag.
	public static GameObject Get (string name) => GameObject.Find (name) ?? GameObject.FindWithTag (name);
	/// <summary>
	/// Throws NullReferenceException when no active object matches the name or tag, and gives null
	/// when the object has no T.
	/// </summary>
	public static T Get<T> (string name) where T : Component => Get (name).GetComponent<T> ();

	// Host side: puts the object there, as walking there, and lets the given frames pass.
	public static GameObject Place (string name, float x, float y = -11.5f, int frames = 30) {
		// The position is set in world space with z 0, skipping the path in between; the default
		// 30 frames are 0.6 s.
		var g = Get (name);
		g.transform.position = new Vector3 (x, y, 0f);
		Host.Frame (frames);
		return g;
	}

	/// <summary>
	/// Parenting comes before localPosition because SetParent keeps the world position, and setting
	/// x and y first would make the child's offset relative to the world, not the parent. For
	/// example, play1 at (0, 0) under the button at (0, -2) ends at world (0, -2).
	/// </summary>
	static GameObject Obj (string name, float x, float y, Transform parent = null, string tag = "Untagged") {
		var g = new GameObject (name) { tag = tag };
		g.transform.SetParent (parent);
		g.transform.localPosition = new Vector3 (x, y, 0f);
		return g;
	}

	/// <summary>
	/// The box is centred on the transform. The host sends trigger messages only for pairs where at
	/// least one box is a trigger.
	/// </summary>
	static Collider2D Box (GameObject g, float width, float height, bool trigger) {
		var c = g.AddComponent<Collider2D> ();
		c.size = new Vector2 (width, height);
		c.isTrigger = trigger;
		return c;
	}

	// An animator whose clips send events, each given as "parameter:function".
	static Animator Anim (GameObject g, params string[] events) {
		var a = g.AddComponent<Animator> ();
		// "fall:createMao" maps parameter fall to createMao, so setting fall to true sends that
		// message. A repeated parameter keeps only its last function, and text with no colon
		// throws.
		foreach (var e in events) a.events[e.Split (':')[0]] = new[] { e.Split (':')[1] };
		return a;
	}

	/// <summary>
	/// World size is pixels divided by pixels per unit: 10000 x 3000 at 100 gives 100 x 30 units.
	/// </summary>
	static Sprite Blank (float width, float height, float pixelsPerUnit = 100f) =>
		new Sprite { rect = new Rect (0f, 0f, width, height), pixelsPerUnit = pixelsPerUnit };

	static GameObject MainCamera () {
		// The MainCamera tag lets Camera.main find this object; at z -10, its rays run along +z
		// toward the scene at z 0.
		var g = Obj ("Main Camera", 0f, 0f, null, "MainCamera");
		g.transform.position = new Vector3 (0f, 0f, -10f);
		g.AddComponent<Camera> ();
		return g;
	}

	// A trigger zone of 2 x 3 on the walking line, with an animator, a sound and script T.
	static T Zone<T> (string name, float x, params string[] events) where T : Component, new () {
		// The zone spans x ± 1 and y -13 to -10, so the 1-wide player at the walking line overlaps
		// it while within 1.5 in x.
		var g = Obj (name, x, -11.5f);
		Box (g, 2f, 3f, true);
		Anim (g, events);
		g.AddComponent<AudioSource> ();
		// T is added last because AddComponent calls Awake at once, and by then the collider,
		// animator and sound are already in place.
		return g.AddComponent<T> ();
	}

	static GameObject Item (string name, float x, string tag) {
		// With y at -12 and a 0.6 box, a player at the walking line overlaps the item while within
		// 0.8 in x.
		var g = Obj (name, x, -12f, null, tag);
		Box (g, 0.6f, 0.6f, true);
		g.AddComponent<PickUp> ();
		return g;
	}

	static void Title () {
		MainCamera ();
		var title = Obj ("Title", 0f, 0f);
		title.AddComponent<SpriteRenderer> ().sprite = Blank (420f, 315f, 21f);
		title.AddComponent<TitleController> ();
		var button = Obj ("StartButton", 0f, -2f);
		// With the stub's built-in names, NameToLayer ("UI") gives 5.
		button.layer = LayerMask.NameToLayer ("UI");
		// With the camera at the origin, a screen point's ray lines up with this 3 x 1 box around
		// (0, -2) for x 310 to 490 and y 150 to 210.
		button.AddComponent<Collider> ().size = new Vector3 (3f, 1f, 1f);
		Obj ("play1", 0f, 0f, button.transform);
		button.AddComponent<OnStartGameButton> ();
		Obj ("PlayButton", 0f, -4f).AddComponent<LoadLevel1> ();
	}

	static void Level () {
		var background = Obj ("Background", 0f, 0f).AddComponent<SpriteRenderer> ();
		// 10000 x 3000 pixels at 100 per unit make 100 x 30 units, from x -50 to 50.
		background.sprite = Blank (10000f, 3000f);
		var ground = Obj ("Ground", 0f, -13f);
		// The ground box spans y -13.5 to -12.5.
		ground.layer = 8;
		Box (ground, 100f, 1f, false);
		var gm = Obj ("GameManager", 0f, 0f).AddComponent<GameManager> ();
		gm.pickup = gm.gameObject.AddComponent<AudioSource> ();
		// Both sources sit on one object, and GetComponent<AudioSource> would return the pickup
		// one, so only these fields tell them apart.
		gm.interact = gm.gameObject.AddComponent<AudioSource> ();

		var player = Obj ("Player", -44f, -11.5f, null, "Player");
		Box (player, 1f, 2f, false);
		player.AddComponent<Rigidbody2D> ();
		Anim (player, "isWalking:stepSound");
		var pc = player.AddComponent<PlayerController> ();
		pc.jumpAudio = player.AddComponent<AudioSource> ();
		pc.leavesAudio = player.AddComponent<AudioSource> ();
		pc.leavesAudio.loop = true;
		// These points sit 1.1 and 0.9 below the player, which at the walking line puts them at
		// -12.6 and -12.4, on either side of the ground's top at -12.5.
		Obj ("GroundPosition", 0f, -1.1f, player.transform);
		Obj ("CheckStartPosition", 0f, -0.9f, player.transform);
		// This hand point, 0.6 ahead and 0.3 up, is passed to the egg, nest and dog spawn zones.
		var hand = Obj ("pickUpPosition", 0.6f, 0.3f, player.transform).transform;

		var camera = MainCamera ().AddComponent<CameraController> ();
		camera.backGround = background;
		camera.player = player.transform;
		var hills = Obj ("Hills", 0f, 0f).AddComponent<BackGroundMover> ();
		hills.totalMove = 10f;
		hills.scaleY = 0.5f;

		Zone<DeathZone> ("DeathZone", 44f);
		Zone<OnTree> ("Tree", -40f).pc = pc;
		var platform = Obj ("Platform", -36f, -9f);
		platform.layer = 8;
		// The platform keeps a solid box on layer 8, and the trigger zone under it, at the same x,
		// holds that box as m_collider.
		Zone<OneWayCollider> ("OneWay", -36f).m_collider = Box (platform, 2f, 0.4f, false);
		Item ("Egg", -31f, "Untagged");
		Item ("Bone", -33f, "bone");

		// The bird is named "Bird" and tagged "bird", so Get ("bird") finds it through the tag.
		var bird = Obj ("Bird", -24f, -6f, null, "bird");
		Box (bird, 0.5f, 0.5f, false);
		Anim (bird);
		bird.AddComponent<AudioSource> ();
		var bc = bird.AddComponent<BirdController> ();
		bc.moveSpeed = 5f;
		// The targets lie above the egg zone, at the nest, and past the mao tree.
		bc.targets = new[] { Obj ("BirdTarget0", -24f, -9f).transform, Obj ("BirdTarget1", -20f, -11f).transform, Obj ("BirdTarget2", -8f, -11f).transform };
		Zone<OnBirdTrigger1> ("BirdTrigger1", -28f).birdcontroller = bc;
		var front = Zone<OnPickUpEggFrontOfBird> ("EggFrontOfBird", -24f);
		front.birdcontroller = bc;
		front.pickUpPosition = hand;
		var nest = Zone<OnBirdTrigger2> ("Nest", -20f);
		nest.birdcontroller = bc;
		nest.pickUpPosition = hand;
		// Prefab takes the feather and its children out of the host's list, so Find and frames
		// skip it until it is instantiated. Setting fall sends createMao.
		Zone<OnMaoCreate> ("MaoTree", -14f, "fall:createMao").mao = Host.Prefab (Item ("Feather", 0f, "feth"));

		var door = Obj ("Door", -1f, -11.5f);
		Box (door, 1f, 3f, false);
		Anim (door);
		door.AddComponent<AudioSource> ();
		// The mole's int event calls doorOpen on the zone's own object, and dc points at the
		// door's controller.
		Zone<MoleController> ("Mole", -4f, "int:doorOpen").dc = door.AddComponent<DoorController> ();

		Zone<OnNutShake> ("NutTree", 2f, "fall:createNut").nut = Host.Prefab (Item ("Nut", 0f, "nut"));
		Zone<SquController> ("Squirrel", 5f, "int:spawnKey").key = Host.Prefab (Item ("Key", 0f, "key"));
		var map = Obj ("Map", 0f, 0f);
		map.AddComponent<OnMap> ();
		// The map is built like any other object, then kept only as a prefab for the chest's
		// spawnMap event.
		Zone<ChestController> ("Chest", 8f, "open:spawnMap").map = Host.Prefab (map);

		// The dog is built in full, then becomes a prefab at spawn; a clone's references to its
		// own parts point at the clone's copies. Its ground points are 1.7 and 1.5 below it.
		var dog = Obj ("Dog", 0f, 0f, null, "dog");
		Box (dog, 1.5f, 1f, false);
		dog.AddComponent<Rigidbody2D> ();
		dog.AddComponent<SpriteRenderer> ().sprite = Blank (150f, 100f);
		Anim (dog, "bark:bark");
		dog.AddComponent<AudioSource> ();
		dog.AddComponent<DogController> ();
		Obj ("GroundPosition", 0f, -1.7f, dog.transform);
		Obj ("CheckStartPosition", 0f, -1.5f, dog.transform);
		var spawn = Zone<OnSpawnDogTrigger> ("DogSpawn", 16f, "appear:spawnDog");
		spawn.pickUpPosition = hand;
		spawn.dog = Host.Prefab (dog);
		var dogPlatform = Obj ("DogPlatform", 20f, -9f);
		dogPlatform.layer = 8;
		Zone<DogOneWayCollider> ("DogOneWay", 20f).m_collider = Box (dogPlatform, 2f, 0.4f, false);
		var dogInt = Zone<OnDogInt> ("DogInt", 24f);
		// The zone hands its own animator to its script.
		dogInt.triggerAnim = dogInt.GetComponent<Animator> ();

		var bear = Obj ("Bear", 33f, -11.5f);
		Box (bear, 2f, 3f, false);
		Anim (bear, "isRoaring:makeSound");
		bear.AddComponent<AudioSource> ();
		// The bear's solid box sits at 33, three to the right of the trigger zone that holds its
		// controller.
		Zone<OnBearTrigger> ("BearZone", 30f).bc = bear.AddComponent<BearController> ();
	}

	static void Ending () {
		MainCamera ();
		var story = Anim (Obj ("EndingStory", 0f, 0f));
		var fade = Obj ("EndingFade", 0f, 0f);
		Anim (fade);
		fade.AddComponent<SetTriggerEnding> ().anim = story;
		Obj ("HomePage", -2f, -3f).AddComponent<OpenHomePage> ();
		Obj ("Weibo", 2f, -3f).AddComponent<OpenWeibo> ();
	}
}
