/*
 * The start: does the engine's part for the game's scenes on the engine stand-in. It registers
 * Calibration and _Scene_0, presses escape in Calibration, then plays the city while the
 * monster's head turns toward the building, the blimp, up and down, and prints a summary. With
 * the argument VoxelDatabases it runs the voxel-database scripts for one frame instead.
 */
using System;
using System.Linq;
using UnityEngine;
using Cubiquity;

public static class Game {

	static GameObject head;
	static MonsterMove monster;
	static ClickToDestroy_Copy building;
	static DestroyBlimp blimp;
	static objectPool pool;
	static AudioSource horn;

	static void Main (string[] args) {
		if (args.Length > 0 && args[0] == "VoxelDatabases") {
			Host.Register("VoxelDatabases", VoxelDatabases);
			Host.Load("VoxelDatabases");
			Host.Step();
			return;
		}

		Host.Register("Calibration", () => {
			GameObject cam = Make("Main Camera", Vector3.zero);
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			cam.AddComponent<CalibrationSceneControl>();
		});
		Host.Register("_Scene_0", City);
		Host.Load("Calibration");
		Host.Run(0.5f);
		Host.PressKey("escape");
		Host.Step();

		// The player's head: it rides on the monster and turns as the player looks around.
		Animator animator = monster.GetComponent<Animator>();
		for (float t = 0; t < 20; t += 1 / 60f) {
			Vector3 eye = monster.transform.position + new Vector3(0, 40, 0);
			head.transform.position = eye;
			if (t >= 2.5f && t < 4.2f && blimp != null) head.transform.LookAt(blimp.transform.TransformPoint(new Vector3(8, 13, 16)));
			else if (t >= 10 && t < 11) head.transform.LookAt(eye + new Vector3(0, 10, 1));
			else if (t >= 11 && t < 12) head.transform.LookAt(eye + new Vector3(0, -10, 1));
			else head.transform.LookAt(eye + Vector3.forward);
			int triggers = animator.triggers.Count;
			Host.Step();

			// The animation events of the walk, roar and pound clips.
			if ((int)(t * 60) % 60 == 0) monster.LeftFootSound();
			if ((int)(t * 60) % 60 == 30) monster.RightFootSound();
			if (animator.triggers.Count > triggers) {
				if (animator.triggers.Last() == "Roar") monster.RoarSound();
				else monster.TakeItToPoundTown();
			}
		}

		ColoredCubesVolumeData data = building.GetComponent<ColoredCubesVolume>().data;
		int left = 0;
		for (int z = 0; z <= data.enclosingRegion.upperCorner.z; z++)
			for (int y = 0; y <= data.enclosingRegion.upperCorner.y; y++)
				for (int x = 0; x <= data.enclosingRegion.upperCorner.x; x++)
					if (data.GetVoxel(x, y, z).alpha > 127) left++;
		Console.WriteLine("Voxels left in the building: " + left);
		Console.WriteLine("Blimp gone: " + (blimp == null));
		Console.WriteLine("Citizens out: " + pool.pooledFleeingCitizens.Count(c => c.activeInHierarchy));
		Console.WriteLine("Roar and pound: " + string.Join(", ", animator.triggers));
		Console.WriteLine("Monster sounds: " + string.Join(", ", monster.GetComponent<AudioSource>().played.GroupBy(clip => clip.name).Select(clips => clips.Key + " x" + clips.Count())));
		Console.WriteLine("Horn volume: " + horn.volume.ToString("F2"));
	}

	static void City () {
		pool = Pool();
		monster = Monster(new Vector3(0, 0, 10));
		head = monster.MCam.gameObject;
		building = Building(new Vector3(-30, 0, 40), 60, 60, 30);
		TV(new Vector3(0, 61, 55));

		GameObject center = Make("City Center", new Vector3(0, 0, 55));
		FlyAroundPivot pivot = Make("Blimp Path", new Vector3(150, 100, 55)).AddComponent<FlyAroundPivot>();
		pivot.center = center.transform;
		pivot.orbitDistance = 150;
		pivot.rotateHeight = 100;
		pivot.orbitDegreesPerSec = 10;
		blimp = Blimp(pivot.transform.position, pivot.transform, pool.burningVoxel);

		horn = Sounds(new Vector3(0, 5, 22))[0].airHorn.GetComponent<AudioSource>();

		PointCamera spectator = Make("Spectator Camera", new Vector3(0, 80, -100)).AddComponent<PointCamera>();
		spectator.gameObject.AddComponent<Camera>();
		spectator.follow_point = monster.transform;
		spectator.look_point = monster.transform;

		Make("Car", new Vector3(40, 0, 0)).AddComponent<Rigidbody>().gameObject.AddComponent<move>();
	}

	// The city's five sources, which grow louder once the monster walks in, the air horn, and
	// the two horn zones, the first at zone and the second just beyond it.
	public static triggerHorn[] Sounds (Vector3 zone) {
		GameObject[] sources = new[] { "City", "Ambulance", "Siren 1", "Siren 2", "Tire Squeal" }.Select(name => {
			GameObject source = Make(name, Vector3.zero);
			source.AddComponent<AudioSource>().volume = 0.2f;
			IncreaseCityVolume increase = source.AddComponent<IncreaseCityVolume>();
			increase.target_volume = 1;
			increase.deltaT = 0.5f;
			return source;
		}).ToArray();
		CitySound city = sources[0].AddComponent<CitySound>();
		city.ambientBase = sources[0].GetComponent<AudioSource>();
		city.ambulance = sources[1].GetComponent<AudioSource>();
		city.siren1 = sources[2].GetComponent<AudioSource>();
		city.siren2 = sources[3].GetComponent<AudioSource>();
		city.tireSqueal1 = sources[4].GetComponent<AudioSource>();

		GameObject airHorn = Make("Air Horn", Vector3.zero);
		airHorn.AddComponent<AudioSource>();
		EmergencyHorn emergency = airHorn.AddComponent<EmergencyHorn>();
		emergency.airhornClip = new AudioClip { name = "Air Horn" };
		emergency.target_volume = 0.3f;
		emergency.stopClip = 1;
		emergency.deltaT = 1;

		return new[] { 0, 1 }.Select(i => {
			GameObject g = Make("Horn Zone " + i, zone + new Vector3(0, 0, 4 * i));
			Box(g, Vector3.zero, new Vector3(40, 10, 2), true);
			triggerHorn trigger = g.AddComponent<triggerHorn>();
			trigger.triggerNum = i;
			trigger.airHorn = airHorn;
			trigger.city = sources[0];
			trigger.ambulance = sources[1];
			trigger.siren1 = sources[2];
			trigger.siren2 = sources[3];
			trigger.screach1 = sources[4];
			return trigger;
		}).ToArray();
	}

	static void VoxelDatabases () {
		Make("Blimp Maker", Vector3.zero).AddComponent<Blimp_maker>();
		Make("Scraping Skys", Vector3.zero).AddComponent<ScrapingSkys>();
		Make("Skyscraper", Vector3.zero).AddComponent<Test_Skyscraper00>();
		Test_OfficePark park = Make("Office Park", Vector3.zero).AddComponent<Test_OfficePark>();
		park.xyLocs = new[] { new Vector2(0, 0), new Vector2(40, 0), new Vector2(80, 0) };
		park.xyzSize = new[] { new Vector3i(30, 40, 30), new Vector3i(30, 20, 30), new Vector3i(30, 50, 30) };
		Test_Neighborhood neighborhood = Make("Neighborhood", Vector3.zero).AddComponent<Test_Neighborhood>();
		neighborhood.xyLocs = new[] { new Vector2(0, 0), new Vector2(16, 16) };
		neighborhood.xyzSize = new[] { new Vector3i(8, 4, 6), new Vector3i(10, 5, 8) };
		Make("Suburb", Vector3.zero).AddComponent<Test_SuburbHouse00>();
	}

	public static GameObject Make (string name, Vector3 position, Transform parent = null) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = position;
		return g;
	}

	public static void Box (GameObject g, Vector3 center, Vector3 size, bool trigger) {
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
	}

	// A coloured-cube volume with its renderer and box, solid from fromY up.
	public static ColoredCubesVolume Volume (GameObject g, int width, int height, int depth, int fromY, QuantizedColor color) {
		ColoredCubesVolumeData data = VolumeData.CreateEmptyVolumeData<ColoredCubesVolumeData>(new Region(0, 0, 0, width - 1, height - 1, depth - 1), Paths.voxelDatabases + "/" + g.name + ".vdb");
		for (int z = 0; z < depth; z++)
			for (int y = fromY; y < height; y++)
				for (int x = 0; x < width; x++)
					data.SetVoxel(x, y, z, color);
		ColoredCubesVolume volume = g.AddComponent<ColoredCubesVolume>();
		volume.data = data;
		g.AddComponent<ColoredCubesVolumeRenderer>();
		Box(g, new Vector3(width - 1, height - 1, depth - 1) / 2, new Vector3(width, height, depth), false);
		return volume;
	}

	// objectPool with its debris cube, burning cube and citizen prefabs.
	public static objectPool Pool () {
		GameObject cube = Host.Prefab("Voxel Cube");
		cube.AddComponent<voxelManager>();
		cube.AddComponent<Rigidbody>();
		GameObject burning = Host.Prefab("Burning Cube");
		burning.AddComponent<Rigidbody>();
		burningCubeManager manager = burning.AddComponent<burningCubeManager>();
		manager.fire = Particles("Fire", burning);
		manager.smoke = Particles("Smoke", burning);
		GameObject citizen = Host.Prefab("Citizen");
		citizen.AddComponent<MeshRenderer>();
		citizen.AddComponent<fleeingCitizen>();
		objectPool objects = Make("Object Pool", Vector3.zero).AddComponent<objectPool>();
		objects.voxelCube = cube;
		objects.burningVoxel = burning;
		objects.fleeingCitizen = citizen;
		return objects;
	}

	static ParticleSystem Particles (string name, GameObject prefab) {
		GameObject g = Host.Prefab(name);
		g.transform.parent = prefab.transform;
		return g.AddComponent<ParticleSystem>();
	}

	// The monster, with hands and feet that punch and kick; its head, the main camera, is its own object.
	public static MonsterMove Monster (Vector3 position) {
		GameObject body = Make("Monster", position);
		body.tag = "Monster";
		Box(body, new Vector3(0, 20, 0), new Vector3(16, 40, 16), false);
		Host.SetState(body.AddComponent<Animator>(), "Walk_Forward");
		body.AddComponent<AudioSource>();
		GameObject cam = Make("Main Camera", position + new Vector3(0, 40, 0));
		cam.tag = "MainCamera";
		MonsterMove mm = body.AddComponent<MonsterMove>();
		mm.MCam = cam.AddComponent<Camera>();
		mm.Head = cam.transform;
		mm.laserSource = cam.AddComponent<AudioSource>();
		mm.movSpeed = 4;
		mm.LaserOffTimerMax = 1;
		mm.LaserOnTimerMax = 1;
		mm.LeyeLaser = Make("Left Eye", new Vector3(-3, 40, 4), body.transform).AddComponent<LineRenderer>();
		mm.ReyeLaser = Make("Right Eye", new Vector3(3, 40, 4), body.transform).AddComponent<LineRenderer>();
		mm.LeftStomp = new AudioClip { name = "Left Stomp" };
		mm.RightStomp = new AudioClip { name = "Right Stomp" };
		mm.Growl = new AudioClip { name = "Growl" };
		mm.ThePoundTownSound = new AudioClip { name = "Pound" };
		mm.handL = Glove("Left Hand", new Vector3(-10, 30, 12), body.transform, false).transform;
		mm.handR = Glove("Right Hand", new Vector3(10, 30, 12), body.transform, false).transform;
		mm.handColL = mm.handL.GetComponent<Collider>();
		mm.handColR = mm.handR.GetComponent<Collider>();
		Glove("Left Foot", new Vector3(-5, 2, 8), body.transform, true);
		Glove("Right Foot", new Vector3(5, 2, 8), body.transform, true);
		return mm;
	}

	// A hand, or a foot that kicks, with its trigger.
	public static BoxingGloves Glove (string name, Vector3 position, Transform parent, bool kick) {
		GameObject g = Make(name, position, parent);
		Box(g, Vector3.zero, new Vector3(4, 4, 4), true);
		BoxingGloves glove = g.AddComponent<BoxingGloves>();
		glove.radius = kick ? 3 : 4;
		glove.kick = kick;
		return glove;
	}

	public static ClickToDestroy_Copy Building (Vector3 position, int width, int height, int depth) {
		GameObject g = Make("Building", position);
		g.tag = "Building";
		Volume(g, width, height, depth, 0, new QuantizedColor(127, 127, 127, 255));
		g.AddComponent<ColoredCubesVolumeCollider>();
		return g.AddComponent<ClickToDestroy_Copy>();
	}

	public static TVScreenFall TV (Vector3 position) {
		GameObject g = Make("TV Screen", position);
		g.AddComponent<MeshRenderer>();
		g.AddComponent<Rigidbody>().isKinematic = true;
		TVScreenFall tv = g.AddComponent<TVScreenFall>();
		tv.theStatic = new Texture { name = "Static" };
		return tv;
	}

	// The blimp of Blimp_maker's shape, smaller, following a point.
	public static DestroyBlimp Blimp (Vector3 position, Transform followPoint, GameObject burningCube) {
		GameObject g = Make("Blimp", position);
		g.tag = "Blimp";
		Volume(g, 16, 16, 32, 10, new QuantizedColor(255, 255, 255, 255));
		DestroyBlimp destroy = g.AddComponent<DestroyBlimp>();
		destroy.burningCube = burningCube;
		FollowOrbit orbit = g.AddComponent<FollowOrbit>();
		orbit.follow_point = followPoint;
		orbit.speed = 1;
		return destroy;
	}
}
