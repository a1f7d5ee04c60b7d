// The host's part, as Unity would do it from a scene file: builds one level in code, as its scene would hold it.
using System.Collections.Generic;
using UnityEngine;

public class LevelScene
{
	/// <summary>
	/// Kept so the run can reach them: touch is the parent of the button groups, portal is read for
	/// activeSelf, platform holds the moving platform and score carries the HUD's TextMesh.
	/// </summary>
	public GameObject touch, portal, platform, score;
	public Switch switchScript;
	public Lives lives;
	public Pickup apple, pineapple, star, heart, mushroom, potion;
	/// <summary>
	/// Group fills this with each touch button's box, keyed by name. Hold reads their world
	/// positions, so passing a name that was never added throws KeyNotFoundException.
	/// </summary>
	public readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();

	/// <summary>
	/// This is looked up again on each read. The prefabs are tagged Player too but are never
	/// active, so FindGameObjectWithTag only finds a live copy. Before one exists it gives null,
	/// and GetComponent then throws a NullReferenceException.
	/// </summary>
	public Fuzzle player => GameObject.FindGameObjectWithTag("Player").GetComponent<Fuzzle>();

	/// <summary>
	/// Every collider in the level is one box on a new object, with z at 0. Layer 10 marks the
	/// solids that Fuzzle's raycasts stand on and stop at, and layer 5 marks the touch buttons.
	/// </summary>
	public static GameObject Box(string name, float x, float y, float width, float height, int layer = 0, bool trigger = false, Transform parent = null)
	{
		var o = new GameObject(name) { layer = layer };
		var box = o.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 1);
		box.isTrigger = trigger;
		// The parent is set before the position so that x and y end up relative to the parent. The
		// parent setter keeps the world position, so the other order would shift the box by the
		// parent's position.
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	/// <summary>
	/// The MainCamera tag lets Camera.main find it. ScreenPointToRay starts its rays at this z of
	/// -10 and casts them along +z, so they pass through the buttons at z 0.4.
	/// </summary>
	public static GameObject Camera()
	{
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.transform.position = new Vector3(0, 0, -10);
		return camera;
	}

	/// <summary>
	/// Builds a 0.5 by 0.5 trigger on layer 0 named after the enum value, so Pickup.Item.Star gives
	/// an object named Star with the clip StarSound. Every item shares the one particle prefab.
	/// </summary>
	Pickup Item(Pickup.Item item, float x, float y, GameObject particle)
	{
		Pickup pickup = Box(item.ToString(), x, y, 0.5f, 0.5f, 0, true).AddComponent<Pickup>();
		pickup.item = item;
		pickup.sound = new AudioClip(item + "Sound");
		pickup.particle = particle;
		return pickup;
	}

	/// <summary>
	/// Needs touch to exist first, because the group is parented to it. Each child becomes a 0.7
	/// box on layer 5 at its x and y inside the group. For example, ControlLeft in ControlMove at
	/// -5 lands at world (-5.8, -3, 0.4).
	/// </summary>
	GameObject Group(string name, float x, params (string name, float x, float y)[] children)
	{
		var group = new GameObject(name);
		group.transform.parent = touch.transform;
		group.transform.localPosition = new Vector3(x, -3, 0.4f);
		// The dictionary indexer overwrites an earlier button with the same name instead of
		// throwing.
		foreach (var child in children) { buttons[child.name] = Box(child.name, child.x, child.y, 0.7f, 0.7f, 5, false, group.transform); }
		return group;
	}

	// a floor with a pit at the right, a wall, a platform with a ladder, spikes, a switch and its portal, pickups and a moving platform
	public static LevelScene Build()
	{
		var level = new LevelScene();
		Camera();
		new GameObject("Options").AddComponent<Options>();
		// ScreenFade's Awake takes this object's Renderer as the quad whose material alpha the
		// fades set.
		new GameObject("Fade").AddComponent<Renderer>().gameObject.AddComponent<ScreenFade>();

		// touch buttons on layer 5
		level.touch = new GameObject("TouchControl");
		level.touch.AddComponent<TouchControl>();
		level.Group("ControlMove", -5, ("ControlLeft", -0.8f, 0), ("ControlRight", 0.8f, 0), ("ControlUp", 0, 0.8f), ("ControlDown", 0, -0.8f));
		level.Group("ControlAction", 6.2f, ("ControlJump", 0, 0));

		// solids on layer 10
		Box("Floor", -1, -3.5f, 14, 1, 10);
		// The floor spans x -8 to 6 with its top at y -3, and the player rests on it at y -2.5.
		// The wall fills y -3 to -2 at x 1.5, with the spikes just past it at x 3.
		Box("Wall", 1.5f, -2.5f, 1, 1, 10);
		Box("Platform", -2, -0.25f, 4, 0.5f, 10);
		level.platform = Box("MovingPlatform", 0, 2, 1.5f, 0.5f, 10);
		level.platform.AddComponent<MovingPlatform>().type = MovingPlatform.Type.Horizontal;

		// The ladder trigger runs from y -3 to 0.2, just above the platform's top at 0. It stands
		// at x -3, inside the platform's span of -4 to 0.
		Box("Ladder", -3, -1.4f, 0.5f, 3.2f, 0, true).AddComponent<Ladder>();
		Box("Spikes", 3, -2.75f, 1, 0.5f, 0, true).AddComponent<Spikes>();
		level.portal = Box("Portal", 5, -2.5f, 1, 1, 0, true);
		level.portal.tag = "Portal";
		level.portal.AddComponent<Portal>();
		// The switch box covers y 0 to 1, so it sits on the platform top, where the player stands
		// at y 0.5.
		GameObject switchObject = Box("Switch", -1, 0.5f, 1, 1, 0, true);
		level.switchScript = switchObject.AddComponent<Switch>();
		level.switchScript.onFrame = new GameObject("On");
		level.switchScript.onFrame.SetActive(false);
		level.switchScript.offFrame = new GameObject("Off");
		level.switchScript.sound = new AudioClip("SwitchSound");

		// isPrefab keeps the particle out of the frame loop, raycasts and trigger checks until it
		// is instantiated.
		var particle = new GameObject("Particle") { isPrefab = true };
		particle.AddComponent<ItemParticle>();
		level.apple = level.Item(Pickup.Item.Apple, -6, -2.5f, particle);
		level.pineapple = level.Item(Pickup.Item.Pineapple, -5, -2.5f, particle);
		level.star = level.Item(Pickup.Item.Star, -4, -2.5f, particle);
		level.potion = level.Item(Pickup.Item.Potion, -0.3f, 0.5f, particle);
		level.heart = level.Item(Pickup.Item.Heart, -7, 2, particle);
		level.mushroom = level.Item(Pickup.Item.Mushroom, -6, 2, particle);

		// one player prefab for each character number
		SpawnPlayer spawn = new GameObject("SpawnPlayer").AddComponent<SpawnPlayer>();
		spawn.transform.position = new Vector3(-7, -2.5f, 0);
		// There is one prefab for each index from 0 to 10. Each is a 1 by 1 solid box on layer 0,
		// outside Fuzzle's ray mask. Its Rigidbody is what lets the host report overlaps with the
		// trigger boxes.
		spawn.players = new GameObject[11];
		for (int i = 0; i < 11; i++)
		{
			GameObject prefab = Box("Character" + i, 0, 0, 1, 1);
			prefab.isPrefab = true;
			prefab.tag = "Player";
			prefab.AddComponent<Fuzzle>();
			prefab.AddComponent<Rigidbody>();
			spawn.players[i] = prefab;
		}

		// the HUD
		level.score = new GameObject("Score");
		level.score.AddComponent<TextMesh>();
		level.score.AddComponent<Score>();
		level.score.AddComponent<ScaleEffect>();
		level.lives = new GameObject("Lives").AddComponent<Lives>();
		// Three hearts on and three off, matching Fuzzle's starting lives of 3.
		level.lives.heartOn = new GameObject[3];
		level.lives.heartOff = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			level.lives.heartOn[i] = new GameObject("HeartOn" + i);
			level.lives.heartOff[i] = new GameObject("HeartOff" + i);
		}
		return level;
	}

	// fingers on the named touch buttons for a while, then off
	public void Hold(float seconds, params string[] names)
	{
		// Makes one touch per name at the button's world x and y. For example, ControlRight sits
		// at (-4.2, -3).
		Input.touches = new Touch[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			Vector3 at = buttons[names[i]].transform.position;
			Input.touches[i] = new Touch { position = new Vector2(at.x, at.y) };
		}
		// Host.Run steps frames of 0.02 s until the time has passed, so 3 seconds is about 150
		// frames with the same fingers held throughout.
		Host.Run(seconds);
		// Cleared afterwards so no button stays held into later Host.Run calls.
		Input.touches = new Touch[0];
	}
}
