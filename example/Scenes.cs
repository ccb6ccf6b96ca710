// The host's part: Unity's scene files are not written, so the two scenes and their prefabs are built here.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CnControls;

public static class Scenes
{
	/// <summary>
	/// Engine.Load calls this with the level number: 0 builds the menu and any other number builds
	/// the game.
	/// </summary>
	public static void Build(int level)
	{
		if (level == 0)
			BuildMenu();
		else
			BuildGame();
	}

	/// <summary>
	/// The parent is set before the local position, so the position is taken relative to the
	/// parent.
	/// </summary>
	static GameObject Make(string name, Transform parent, Vector3 position, params Type[] components)
	{
		GameObject g = new GameObject(name, components);
		g.transform.parent = parent;
		g.transform.localPosition = position;
		return g;
	}

	/// <summary>
	/// The collider is an axis-aligned box of the given size centred on the object's position.
	/// </summary>
	static GameObject Box(string name, Transform parent, Vector3 position, Vector3 size, params Type[] components)
	{
		GameObject g = Make(name, parent, position, components);
		g.AddComponent<Collider>().size = size;
		return g;
	}

	/// <summary>
	/// Adding RectTransform replaces the plain Transform that the constructor made; every UI object
	/// starts at the root with zero position.
	/// </summary>
	static GameObject Ui(string name, params Type[] components)
	{
		GameObject g = Make(name, null, Vector3.zero, typeof(RectTransform));
		foreach (Type t in components)
			g.AddComponent(t);
		return g;
	}

	/// <summary>
	/// The MainCamera tag is what lets Camera.main and FindGameObjectsWithTag find this object.
	/// </summary>
	static GameObject MainCamera(Transform parent, params Type[] components)
	{
		GameObject g = Make("Main Camera", parent, Vector3.zero, typeof(Camera), typeof(GoogleMobileAdsDemoScript));
		g.tag = "MainCamera";
		foreach (Type t in components)
			g.AddComponent(t);
		return g;
	}

	/// <summary>
	/// Engine.Prefab takes the object and its current children out of the scene list, so they get
	/// no Awake, Start or Update and Find cannot see them; they serve only as templates for
	/// Instantiate, and children added later stay in the scene.
	/// </summary>
	static GameObject Prefab(GameObject g)
	{
		Engine.Prefab(g);
		return g;
	}

	/// <summary>
	/// Builds a prefab that carries DestroyGameObject with the given time, plus any extra
	/// components.
	/// </summary>
	static GameObject Blast(string name, float time, params Type[] components)
	{
		GameObject g = Make(name, null, Vector3.zero, components);
		g.AddComponent<DestroyGameObject>().time = time;
		return Prefab(g);
	}

	static GameObject MakeTruck(string name, Vector3 position)
	{
		GameObject t = Make(name, null, position, typeof(Truck));
		// Six wheels, one per unit of z, on alternating sides: odd i gives x = 1 and even i gives
		// x = -1.
		for (int i = 1; i <= 6; i++)
			Make("wheel" + i, t.transform, new Vector3(i % 2 * 2 - 1, 0, i));
		return t;
	}

	static void BuildMenu()
	{
		Menu menu = Make("Menu", null, Vector3.zero, typeof(Menu)).GetComponent<Menu>();
		// The truck and soldiers prefabs are templates handed to Menu; separate live copies stand
		// at the spawn points below.
		menu.truckPrefab = Prefab(MakeTruck("truck", Vector3.zero));
		menu.soldiersPrefab = Prefab(Make("soldiers", null, Vector3.zero));
		menu.normal = new Font { name = "normal" };
		menu.thai = new Font { name = "thai" };
		menu.other = new Font { name = "other" };
		menu.ticked = new Sprite { name = "ticked" };
		menu.unticked = new Sprite { name = "unticked" };
		foreach (string n in new string[] { "playButton", "audioButton", "highscore" })
			Ui(n, typeof(Text));
		foreach (string n in new string[] { "audioTick", "trophy", "plane", "screen" })
			Ui(n, typeof(Image));
		Make("SpawnTruck", null, new Vector3(-60, 0, 40));
		Make("SpawnSoldiers", null, new Vector3(-20, 0, 30));
		MakeTruck("truck", new Vector3(-60, 0, 40));
		Make("soldiers", null, new Vector3(-20, 0, 30));
		Make("turretbase", null, Vector3.zero).transform.localRotation = Quaternion.Euler(0, 190, 0);
		MainCamera(null, typeof(MouseLook)).transform.position = new Vector3(0, 3, -10);
	}

	/// <summary>
	/// Boxes are spaced 4 apart starting at x = -4: three parts sit at -4, 0 and 4, and a single
	/// part at -4.
	/// </summary>
	static GameObject MakeParts(string name, GameObject dust, int count)
	{
		GameObject g = Make(name, null, Vector3.zero);
		for (int i = 0; i < count; i++)
		{
			GameObject part = Box("part" + i, g.transform, new Vector3(i * 4 - 4, 0, 0), new Vector3(2, 2, 2), typeof(PlanePart), typeof(Rigidbody), typeof(AudioSource));
			part.GetComponent<PlanePart>().dirtImpact = dust;
			part.GetComponent<PlanePart>().maxSize = 5;
		}
		return g;
	}

	static GameObject MakeSpitfire()
	{
		// Blast already registers dust as a prefab, so the debris parts and the falling plane
		// share one template.
		GameObject dust = Blast("dust", 3, typeof(ParticleSystem));
		GameObject s = Box("Spitfire", null, Vector3.zero, new Vector3(12, 12, 12), typeof(Plane), typeof(AudioSource), typeof(AudioSource));
		s.tag = "Spitfire";
		// Layer 8 is the layer selected by the mask 1 << 8 that BuildGame gives the player's
		// shootable field.
		s.layer = 8;
		Make("Rotor", s.transform, Vector3.zero);
		// A trigger box 300 units tall, 8 behind the plane; because it is a trigger it raises
		// OnTriggerEnter instead of collisions.
		Box("bomber", s.transform, new Vector3(0, 0, -8), new Vector3(1, 300, 1)).GetComponent<Collider>().isTrigger = true;
		Plane plane = s.GetComponent<Plane>();
		plane.explosionWhole = Blast("explosion", 3, typeof(ExplosiveForce2));
		plane.explosionGoingDown = Blast("explosionGoingDown", 3);
		plane.destroyedWhole = Prefab(MakeParts("spitfireDebris", dust, 3));
		// The wreck's Rotor must be added before Prefab(wreck) runs, since only children present
		// at that moment leave the scene.
		GameObject wreck = MakeParts("spitfireWreck", dust, 1);
		wreck.AddComponent<SlowRotor>().factor = 300;
		Make("Rotor", wreck.transform, Vector3.zero);
		GameObject down = Make("spitfireGoingDown", null, Vector3.zero, typeof(PlaneGoingDown));
		down.GetComponent<PlaneGoingDown>().destroyed = Prefab(wreck);
		down.GetComponent<PlaneGoingDown>().dirtImpact = dust;
		GameObject rotating = Make("plane", down.transform, Vector3.zero, typeof(SlowRotor));
		rotating.GetComponent<SlowRotor>().factor = 100;
		Make("Rotor", rotating.transform, Vector3.zero);
		plane.goingdown = Prefab(down);
		// Prefab also removes the Rotor and bomber children, so game.spitfire is only a template.
		return Prefab(s);
	}

	static void BuildGame()
	{
		Game game = Make("Game", null, Vector3.zero, typeof(Game), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource)).GetComponent<Game>();
		game.normal = new Font { name = "normal" };
		game.thai = new Font { name = "thai" };
		game.other = new Font { name = "other" };
		game.spitfire = MakeSpitfire();
		// The bomb is a falling box with a Rigidbody, and each silo below points at this one
		// prefab.
		GameObject bomb = Box("bomb", null, Vector3.zero, new Vector3(1, 1, 1), typeof(Bomb), typeof(Rigidbody));
		bomb.GetComponent<Bomb>().explosion = Blast("siloExplosion", 3, typeof(ExplosiveForceSilo));
		Prefab(bomb);
		game.silos = new List<GameObject>();
		for (int i = 0; i < 3; i++)
		{
			// Silos stand at x = -80, 0 and 80, with y 10 and z 250, each a 20-unit box also
			// listed in game.silos.
			GameObject silo = Box("silo" + (i + 1), null, new Vector3(i * 80 - 80, 10, 250), new Vector3(20, 20, 20), typeof(Silo));
			silo.GetComponent<Silo>().bomb = bomb;
			game.silos.Add(silo);
		}

		Player player = Make("m55", null, Vector3.zero, typeof(Player), typeof(AudioSource)).GetComponent<Player>();
		player.GetComponent<AudioSource>().clip = new AudioClip { name = "shot" };
		Transform turretbase = Make("turretbase", player.transform, Vector3.zero).transform;
		// turretbase turns -90 about x and rotaters a further 75, so the guns, camera and beam
		// follow both turns.
		turretbase.localRotation = Quaternion.Euler(-90, 0, 0);
		Transform rotaters = Make("rotaters", turretbase, new Vector3(0, 0, 1.5f)).transform;
		rotaters.localRotation = Quaternion.Euler(75, 0, 0);
		player.guns = new Transform[4];
		player.bulletchains = new BulletChain[4];
		for (int i = 0; i < 4; i++)
		{
			// Four guns form a 2 by 2 grid: i % 2 - 0.5 gives x = -0.5, 0.5, -0.5, 0.5, and
			// integer i / 2 gives y = -0.3, -0.3, 0.3, 0.3.
			player.guns[i] = Make("gun" + (i + 1), rotaters, new Vector3(i % 2 - 0.5f, i / 2 * 0.6f - 0.3f, 0.5f)).transform;
			player.bulletchains[i] = Make("bulletchain" + (i + 1), player.guns[i], new Vector3(0, 0, -0.3f), typeof(BulletChain)).GetComponent<BulletChain>();
			Make("muzzleflash", Make("bulletDirection" + (i + 1), player.guns[i], new Vector3(0, 0, 1.5f)).transform, Vector3.zero);
		}
		player.bullet = Prefab(Make("bullet", null, Vector3.zero, typeof(Bullet)));
		player.metalImpact = Blast("metalImpact", 1);
		// 1 << 8 is 256, the bit for layer 8, where the Spitfire sits.
		player.shootable = 1 << 8;
		Make("beam", rotaters, new Vector3(0, 0, 2));
		Make("muzzlelight", rotaters, new Vector3(0, 0, 2));
		Transform cam = Make("Cam", rotaters, new Vector3(0, 0.8f, -1), typeof(WHCameraRandomShaker)).transform;
		// The main camera hangs under Cam, and the reticle sits 10 units in front of it.
		Make("Reticle", MainCamera(cam).transform, new Vector3(0, 0, 10));

		Ui("menuButton", typeof(Text), typeof(GUIText), typeof(GameButton));
		Ui("tryagainButton", typeof(Text), typeof(GUIText), typeof(GameButton));
		Ui("fireButton", typeof(Image));
		// Stick and JoystickBase are parented after Joystick exists; SimpleJoystick looks them up
		// in Awake, which the engine holds back until building ends.
		Transform joystick = Ui("Joystick", typeof(SimpleJoystick)).transform;
		Ui("JoystickBase", typeof(Image)).transform.parent = joystick;
		Ui("Stick", typeof(Image)).transform.parent = joystick;
		Ui("screen", typeof(Image));
		Ui("planeicon", typeof(Image));
		Ui("planesHit", typeof(Text)).GetComponent<Text>().text = "0";
		// Terrain spans y from -10 to 0, so its top face is the ground at height 0 for falling
		// bodies.
		Box("Terrain", null, new Vector3(0, -5, 0), new Vector3(4000, 10, 4000));
		Make("truck", null, new Vector3(-30, 0, 40));
		Make("soldiers", null, new Vector3(-20, 0, 30));
	}
}
