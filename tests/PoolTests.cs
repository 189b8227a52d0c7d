/*
 * Checks the object pool and the scripts on its prefabs by building scene objects with Game
 * helpers and moving simulated time forward with Host. SceneTest resets the scene before each
 * test, and Pool(n) sets all three pool sizes to n. After one Host.Step, each pool list is
 * expected to hold n objects. Tests cover handing out inactive objects, growing a full pool, how a
 * fleeing citizen moves and how long it lives, and the timed shutdown of debris and burning cubes.
 */
using UnityEngine;
using Xunit;

public class PoolTests : SceneTest {

	[Fact]
	public void PoolHandsOutInactiveObjectsAndGrowsWhenAllAreInUse () {
		Game.Monster(Vector3.zero);
		objectPool pool = Pool(2);
		Host.Step();
		foreach (System.Collections.Generic.List<GameObject> pooled in new[] { pool.pooledVoxelCubes, pool.pooledBurningVoxels, pool.pooledFleeingCitizens }) {
			Assert.Equal(2, pooled.Count);
			Assert.Equal(0, Active(pooled));
		}
		// Each getter must return a member of its own list.
		Assert.Contains(pool.getPooledBurningVoxel(), pool.pooledBurningVoxels);
		Assert.Contains(pool.getPooledFleeingCitizen(), pool.pooledFleeingCitizens);
		GameObject first = pool.getPooledVoxel();
		// Activating the first voxel marks it in use, so the next call must return the other one.
		first.SetActive(true);
		GameObject second = pool.getPooledVoxel();
		Assert.NotSame(first, second);
		second.SetActive(true);
		// Both voxels are now active, so the pool must grow by adding a new object at index 2.
		GameObject third = pool.getPooledVoxel();
		Assert.Equal(3, pool.pooledVoxelCubes.Count);
		Assert.Same(third, pool.pooledVoxelCubes[2]);
	}

	[Fact]
	public void CitizenRunsFromTheMonsterUntilItsLifeIsOver () {
		Game.Monster(Vector3.zero);
		objectPool pool = Pool(2);
		Host.Step();
		GameObject citizen = pool.getPooledFleeingCitizen();
		// The citizen starts 10 units from the monster at the origin. After one second x is 15, so
		// it flees at 5 units per second, keeps y at 0 and turns dark (every channel at most 0.5).
		citizen.transform.position = new Vector3(10, 0, 0);
		citizen.SetActive(true);
		Host.Run(1);
		Assert.Equal(15, citizen.transform.position.x, 0);
		Assert.Equal(0, citizen.transform.position.y, 3);
		Color color = citizen.GetComponent<MeshRenderer>().material.color;
		Assert.True(color.r <= 0.5f && color.g <= 0.5f && color.b <= 0.5f);

		// A citizen 800 units away must switch itself off as soon as it is activated.
		GameObject far = pool.getPooledFleeingCitizen();
		far.transform.position = new Vector3(800, 0, 0);
		far.SetActive(true);
		Assert.False(far.activeSelf);
		// The first citizen has already run for 1 s, so its life ends between 19.8 and 20.2
		// seconds.
		Host.Run(18.8f);
		Assert.True(citizen.activeSelf);
		Host.Run(0.4f);
		Assert.False(citizen.activeSelf);
	}

	[Fact]
	public void DebrisCubeDeactivatesAfterItsLifetime () {
		// Pool(0) leaves the lists empty, so the prefab is instantiated directly.
		objectPool pool = Pool(0);
		GameObject cube = Object.Instantiate(pool.voxelCube);
		Host.Run(9.9f);
		Assert.True(cube.activeSelf);
		Host.Run(0.2f);
		Assert.False(cube.activeSelf);
	}

	[Fact]
	public void BurningCubeBurnsDownThenGoes () {
		objectPool pool = Pool(0);
		burningCubeManager prefab = pool.burningVoxel.GetComponent<burningCubeManager>();
		// The prefab is set up before Instantiate so the copy takes these values: equal low and
		// high fire life gives a burndown of exactly 2.
		prefab.fireLowLife = prefab.fireHighLife = 2;
		prefab.totalLifetime = 7;
		burningCubeManager manager = Object.Instantiate(pool.burningVoxel).GetComponent<burningCubeManager>();
		manager.transform.position = new Vector3(10, 0, 0);
		// The clone must own its fire system rather than share the prefab's.
		Assert.NotSame(prefab.fire, manager.fire);
		Assert.True(manager.fire.enableEmission);
		Assert.Equal(2, manager.burndownTime);
		Host.Run(2.1f);
		Assert.False(manager.fire.enableEmission);
		Assert.True(manager.gameObject.activeSelf);
		// At 6.1 s the fire and smoke must point straight up. At 7.1 s, past totalLifetime 7, the
		// cube is gone.
		Host.Run(4);
		Assert.Equal(1, manager.fire.transform.forward.y, 3);
		Assert.Equal(1, manager.smoke.transform.forward.y, 3);
		Host.Run(1);
		Assert.False(manager.gameObject.activeSelf);
	}
}
