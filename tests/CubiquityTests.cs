/*
 * Checks Cubiquity terrain generation and two volume components in the scene. Terrain makes an
 * empty terrain volume over a region at a database path, lets a generator fill it, commits it and
 * reads the stored voxels back as a map from "x y z" keys to eight space-separated values. The
 * generator cases compare single voxels and the entry count. The component cases build objects
 * with Game.Make and check that materials are shared and that change and flush flags are set.
 */
using System.Collections.Generic;
using Cubiquity;
using UnityEngine;
using Xunit;

public class CubiquityTests : SceneTest {

	static Dictionary<string, string> Terrain (Region region, System.Action<TerrainVolumeData> generate) {
		string path = Paths.voxelDatabases + "/terrain.vdb";
		TerrainVolumeData data = VolumeData.CreateEmptyVolumeData<TerrainVolumeData>(region, path);
		generate(data);
		// Committed before Read(path), so the returned map reflects the generated voxels rather
		// than the empty volume.
		data.CommitChanges();
		return Read(path);
	}

	[Fact]
	public void PlanetWeightsFollowDistanceFromTheOrigin () {
		// Distance from the origin picks the filled slot: 0 gives the fourth, 5 the third, 7 the
		// second, and 9 and 11 the first, whose value drops from 177 to 77.
		Dictionary<string, string> voxels = Terrain(new Region(-12, -12, -12, 12, 12, 12), data => TerrainVolumeGenerator.GeneratePlanet(data, 10, 8, 6, 4));
		Assert.Equal("0 0 0 255 0 0 0 0", voxels["0 0 0"]);
		Assert.Equal("0 0 255 0 0 0 0 0", voxels["0 -5 0"]);
		Assert.Equal("0 255 0 0 0 0 0 0", voxels["7 0 0"]);
		Assert.Equal("177 0 0 0 0 0 0 0", voxels["0 0 9"]);
		Assert.Equal("77 0 0 0 0 0 0 0", voxels["11 0 0"]);
		Assert.False(voxels.ContainsKey("12 12 12"));
	}

	[Fact]
	public void FloorHasTwoLayersAndIsEmptyAbove () {
		Dictionary<string, string> voxels = Terrain(new Region(0, 0, 0, 3, 9, 3), data => TerrainVolumeGenerator.GenerateFloor(data, 2, 1, 5, 3));
		Assert.Equal("0 255 0 0 0 0 0 0", voxels["0 2 0"]);
		Assert.Equal("0 0 0 255 0 0 0 0", voxels["3 3 3"]);
		Assert.Equal("0 0 0 255 0 0 0 0", voxels["1 5 2"]);
		// The region is 4 by 10 by 4 voxels, but only heights 0 to 5 appear, so the map holds 4 ×
		// 4 × 6 = 96 entries and everything above is left out as empty.
		Assert.Equal(4 * 4 * 6, voxels.Count);
	}

	[Fact]
	public void TerrainRendererTakesItsOwnTriplanarCopyOnlyWhenItHasNone () {
		TerrainVolumeRenderer renderer = Game.Make("Terrain", Vector3.zero).AddComponent<TerrainVolumeRenderer>();
		Assert.Equal("Triplanar", renderer.material.name);
		Assert.NotSame(Resources.Load("Materials/Triplanar", typeof(Material)), renderer.material);

		GameObject other = Game.Make("Other", Vector3.zero);
		// Adding the renderer while its object is inactive lets the material be set before the
		// stub sends Awake and OnEnable on activation, and activation must keep that material.
		other.SetActive(false);
		TerrainVolumeRenderer set = other.AddComponent<TerrainVolumeRenderer>();
		set.material = renderer.material;
		other.SetActive(true);
		Assert.Same(renderer.material, set.material);
	}

	[Fact]
	public void VolumeColliderMarksChangesAndAsksForAFlushOnARealChange () {
		GameObject g = Game.Make("Volume", Vector3.zero);
		ColoredCubesVolume volume = g.AddComponent<ColoredCubesVolume>();
		ColoredCubesVolumeCollider collider = g.AddComponent<ColoredCubesVolumeCollider>();
		// Each toggle of enabled makes the stub send OnDisable or OnEnable, and each must mark the
		// collider changed again.
		collider.hasChanged = false;
		collider.enabled = false;
		Assert.True(collider.hasChanged);
		collider.hasChanged = false;
		collider.enabled = true;
		Assert.True(collider.hasChanged);

		collider.useInEditMode = false;
		Assert.False(volume.flushRequested);
		collider.useInEditMode = true;
		Assert.True(volume.flushRequested);
	}
}
