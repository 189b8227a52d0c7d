/*
 * Drives destruction scenes frame by frame through Host: a blimp clicked with the mouse,
 * surface-voxel checks, glove punches and kicks against a building, monster lasers and a TV screen
 * that falls. Most cases build their objects through Game helpers, some after Pool sets up an
 * object pool. They then advance time with Host.Step or Host.Run and inspect voxel alpha, the
 * number of active pooled objects and component state.
 */
using Cubiquity;
using UnityEngine;
using Xunit;

public class DestructionTests : SceneTest {

	// Counts the burning cubes that enter the scene.
	public class Burning : MonoBehaviour {
		/// <summary>
		/// Static, so it outlives earlier cases and is reset before use; it grows by one each time
		/// an enabled copy becomes active in the scene.
		/// </summary>
		public static int count;
		void OnEnable () { count++; }
	}

	[Fact]
	public void BlimpPickedByAMousePressTurnsRedFallsAndIsEmptiedAway () {
		GameObject point = Game.Make("Point", new Vector3(0, 0, 100));
		GameObject burning = Host.Prefab("Burning Cube");
		burning.AddComponent<Rigidbody>();
		burning.AddComponent<Burning>();
		// Reset after the components are added, since the count is shared with earlier runs.
		Burning.count = 0;
		DestroyBlimp blimp = Game.Blimp(point.transform.position, point.transform, burning);
		blimp.burningCubeRate = 0.5f;
		ColoredCubesVolumeData data = blimp.GetComponent<ColoredCubesVolume>().data;
		GameObject cam = Game.Make("Main Camera", Vector3.zero);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();

		// The camera faces away from the blimp at z 100, so this press picks nothing and the blimp
		// gets no Rigidbody.
		cam.transform.LookAt(new Vector3(0, 0, -100));
		Host.SetMouse(true, new Vector3(640, 360, 0));
		Host.Run(1);
		Assert.Null(blimp.GetComponent<Rigidbody>());

		Host.SetMouse(false, Vector3.zero);
		Host.Step();
		// Aimed now at a point on the blimp, so the press adds a Rigidbody; the stub's Move pulls
		// the body down under gravity, so it is below 0 within a second.
		cam.transform.LookAt(new Vector3(8, 12, 110));
		Host.SetMouse(true, new Vector3(640, 360, 0));
		Host.Run(1);
		Assert.NotNull(blimp.GetComponent<Rigidbody>());
		Assert.True(blimp.transform.position.y < 0);
		Assert.Equal(170, data.GetVoxel(0, 10, 0).red);
		Assert.Equal(255, data.GetVoxel(15, 15, 31).alpha);

		Host.Run(5);
		Assert.Equal(0, data.GetVoxel(0, 10, 0).alpha);
		Assert.True(Burning.count > 0);
		// blimp == null goes through the stub's ==, which holds once the object is destroyed even
		// though the reference is still kept.
		Host.Run(5);
		Assert.True(blimp == null);
	}

	[Fact]
	public void SurfaceVoxelIsSolidWithAnEmptyFaceNeighbour () {
		GameObject g = Game.Make("Block", Vector3.zero);
		ColoredCubesVolumeData data = Game.Volume(g, 5, 5, 5, 0, new QuantizedColor(255, 255, 255, 255)).data;
		DestroyBlimp blimp = g.AddComponent<DestroyBlimp>();
		Host.Step();
		Assert.True(blimp.IsSurfaceVoxel(0, 2, 2));
		Assert.False(blimp.IsSurfaceVoxel(2, 2, 2));
		// Emptying the voxel above the centre gives the centre an empty face neighbour, while the
		// emptied voxel itself no longer counts because it is not solid.
		data.SetVoxel(2, 3, 2, new QuantizedColor(0, 0, 0, 0));
		Assert.True(blimp.IsSurfaceVoxel(2, 2, 2));
		Assert.False(blimp.IsSurfaceVoxel(2, 3, 2));
	}

	[Fact]
	public void GloveInABuildingPunchesOncePerCooldownWithItsLastStep () {
		Pool(4);
		Game.Monster(new Vector3(0, 0, -100));
		ColoredCubesVolumeData data = Game.Building(Vector3.zero, 20, 20, 20).GetComponent<ColoredCubesVolume>().data;
		BoxingGloves glove = Game.Glove("Hand", new Vector3(10, 10, -1), null, false);
		Host.Step(0.02f);
		Assert.Equal(0, data.GetVoxel(10, 10, 2).alpha);
		Assert.Equal(255, data.GetVoxel(10, 10, 3).alpha);

		QuantizedColor grey = new QuantizedColor(127, 127, 127, 255);
		data.SetVoxel(10, 10, 0, grey);
		glove.transform.position = new Vector3(10, 10, -0.5f);
		Host.Step(0.02f);
		// The glove moved 0.5 along z since the last frame, and velocity reads that step length of
		// 0.5, not the 25 per second it would be for a 0.02 s frame.
		Assert.Equal(0.5f, glove.velocity.z, 3);
		// The refilled grey voxel survives 0.5 s because the punch cooldown is still running, and
		// by 1.1 s the next punch has emptied it.
		Host.Run(0.5f);
		Assert.Equal(255, data.GetVoxel(10, 10, 0).alpha);
		Host.Run(0.6f);
		Assert.Equal(0, data.GetVoxel(10, 10, 0).alpha);
	}

	[Fact]
	public void KickEmptiesTheSphereIntoPooledDebrisAndLetsCitizensOut () {
		objectPool pool = Pool(4);
		Game.Monster(new Vector3(0, 0, -100));
		ColoredCubesVolumeData data = Game.Building(Vector3.zero, 20, 20, 20).GetComponent<ColoredCubesVolume>().data;
		Game.Glove("Foot", new Vector3(10, 1, -1), null, true);
		Host.Step(0.02f);
		// Every emptied voxel must appear as exactly one active pooled cube or burning voxel, so
		// all 8000 voxels are counted and compared with both pools together.
		int emptied = 0;
		for (int z = 0; z < 20; z++)
			for (int y = 0; y < 20; y++)
				for (int x = 0; x < 20; x++)
					if (data.GetVoxel(x, y, z).alpha == 0) emptied++;
		Assert.True(emptied > 4);
		Assert.Equal(emptied, Active(pool.pooledVoxelCubes) + Active(pool.pooledBurningVoxels));
		Assert.Equal(3, Active(pool.pooledFleeingCitizens));
		Assert.All(pool.pooledFleeingCitizens.FindAll(c => c.activeSelf), c => Assert.Equal(0, c.transform.position.y));
	}

	[Fact]
	public void MonsterLasersBurnAwayTheFirstVoxelsOnEachEyeRay () {
		objectPool pool = Pool(4);
		MonsterMove monster = Game.Monster(new Vector3(10, -30, -30));
		ColoredCubesVolumeData data = Game.Building(new Vector3(-20, 0, 0), 60, 20, 20).GetComponent<ColoredCubesVolume>().data;
		Host.Run(0.9f);
		Assert.Equal(255, data.GetVoxel(5, 10, 0).alpha);
		// Between 0.9 and 1.1 s the lasers switch on; only voxels where the eye rays meet the
		// building go, so x 30 between them stays solid, and all burnt voxels go to the burning
		// pool.
		Host.Run(0.2f);
		Assert.True(monster.LeyeLaser.enabled && monster.ReyeLaser.enabled);
		Assert.Equal(-15, monster.LeyeLaser.GetPosition(0).x, 3);
		Assert.Equal(-0.5f, monster.ReyeLaser.GetPosition(1).z, 3);
		Assert.Equal(0, data.GetVoxel(5, 10, 0).alpha);
		Assert.Equal(0, data.GetVoxel(55, 10, 1).alpha);
		Assert.Equal(255, data.GetVoxel(30, 10, 0).alpha);
		Assert.True(Active(pool.pooledBurningVoxels) > 0);
		Assert.Equal(0, Active(pool.pooledVoxelCubes));
	}

	[Fact]
	public void TVScreenFallsOnceNoVoxelLiesBelowIt () {
		ColoredCubesVolumeData data = Game.Building(Vector3.zero, 10, 10, 10).GetComponent<ColoredCubesVolume>().data;
		TVScreenFall tv = Game.TV(new Vector3(5, 11, 5));
		Host.Run(2.5f);
		Assert.Same(data, tv.myBldg.GetComponent<ColoredCubesVolume>().data);
		// Clearing the column at x 5, z 5 leaves nothing below the screen, but no frame has run
		// yet, so the body is still kinematic at the next check.
		for (int y = 0; y < 10; y++) data.SetVoxel(5, y, 5, new QuantizedColor(0, 0, 0, 0));
		Assert.True(tv.GetComponent<Rigidbody>().isKinematic);
		Host.Run(2);
		Assert.False(tv.GetComponent<Rigidbody>().isKinematic);
		Assert.Same(tv.theStatic, tv.GetComponent<Renderer>().material.GetTexture("_MainTex"));
		Host.Run(10);
		Assert.True(tv == null);
	}
}
