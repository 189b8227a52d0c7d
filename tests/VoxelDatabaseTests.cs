/*
 * Each test adds one generator script to a new object and runs a frame so its Start saves a
 * database. It then checks the voxels read back as "x y z" keys mapped to colour bytes. Saved uses
 * Single, so exactly one file must exist, and keeps its path in saved for name checks.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cubiquity;
using UnityEngine;
using Xunit;

// Each script's Start saves a database, read back here.
public class VoxelDatabaseTests : SceneTest {
	string saved;

	public VoxelDatabaseTests () {
		// Clearing the folder first means only this test's file can be in it.
		if (Directory.Exists(Paths.voxelDatabases)) Directory.Delete(Paths.voxelDatabases, true);
	}

	/// <summary>
	/// The object is named after the script type.
	/// </summary>
	T Script<T> () where T : MonoBehaviour, new() { return Game.Make(typeof(T).Name, Vector3.zero).AddComponent<T>(); }

	Dictionary<string, string> Saved () {
		Host.Step();
		saved = Directory.GetFiles(Paths.voxelDatabases).Single();
		return Read(saved);
	}

	[Fact]
	public void BlimpMakerSavesAWhiteBlockFromTenUp () {
		Script<Blimp_maker>();
		Dictionary<string, string> voxels = Saved();
		// Keys run x 0–29, y 10–49 and z 0–69, and 30 × 40 × 70 = 84000 voxels.
		Assert.Equal(84000, voxels.Count);
		Assert.All(voxels.Values, v => Assert.Equal("255 255 255 255", v));
		Assert.True(voxels.ContainsKey("29 49 69") && voxels.ContainsKey("0 10 0") && !voxels.ContainsKey("0 9 0"));
	}

	[Fact]
	public void ScrapingSkysStepsInAtEachSlab () {
		Script<ScrapingSkys>();
		Dictionary<string, string> voxels = Saved();
		Assert.Equal("White_131_24_24-00.vdb", Path.GetFileName(saved));
		// The slab at y 0 starts at x 0 and the slab at y 10 starts at x 1, one step in. Walls are
		// white and inner voxels are 127 grey.
		Assert.Equal("50 50 50 255", voxels["0 0 0"]);
		Assert.Equal("50 50 50 255", voxels["1 10 1"]);
		Assert.False(voxels.ContainsKey("0 10 0") || voxels.ContainsKey("0 11 0"));
		Assert.Equal("255 255 255 255", voxels["0 1 0"]);
		Assert.False(voxels.ContainsKey("0 1 1") || voxels.ContainsKey("5 5 5"));
		Assert.Equal("127 127 127 255", voxels["1 3 1"]);
	}

	[Fact]
	public void SkyscraperHasSlabsPostsBlueWallsAndAHollowCore () {
		Script<Test_Skyscraper00>();
		Dictionary<string, string> voxels = Saved();
		Assert.Equal("127 127 127 255", voxels["5 6 5"]);
		Assert.Equal("50 50 50 255", voxels["0 1 0"]);
		Assert.Equal("0 0 255 255", voxels["1 1 1"]);
		Assert.False(voxels.ContainsKey("0 1 1") || voxels.ContainsKey("5 1 5"));
	}

	[Fact]
	public void OfficeParkBuildsEachEntry () {
		Test_OfficePark park = Script<Test_OfficePark>();
		// These fields are set before Saved runs the step, so Start builds both entries. The
		// second starts at x 40 and is 20 wide, so it reaches x 59 but not 60.
		park.xyLocs = new[] { new Vector2(0, 0), new Vector2(40, 0) };
		park.xyzSize = new[] { new Vector3i(10, 12, 10), new Vector3i(20, 7, 12) };
		Dictionary<string, string> voxels = Saved();
		// The roof voxel must be a grey, with red, green and blue equal.
		string[] roof = voxels["3 6 3"].Split(' ');
		Assert.True(roof[0] == roof[1] && roof[1] == roof[2]);
		Assert.True(voxels.ContainsKey("0 1 0") && voxels.ContainsKey("1 1 1") && voxels.ContainsKey("59 1 6") && voxels.ContainsKey("45 6 5"));
		Assert.False(voxels.ContainsKey("0 1 1") || voxels.ContainsKey("5 1 5") || voxels.ContainsKey("3 12 3") || voxels.ContainsKey("60 0 0"));
	}

	[Fact]
	public void NeighborhoodBuildsAHouseWithAPitchedRoofAndAnAnnex () {
		Test_Neighborhood neighborhood = Script<Test_Neighborhood>();
		neighborhood.xyLocs = new[] { new Vector2(0, 0) };
		neighborhood.xyzSize = new[] { new Vector3i(8, 4, 6) };
		Dictionary<string, string> voxels = Saved();
		Assert.True(voxels.ContainsKey("0 1 0") && voxels.ContainsKey("3 4 3") && voxels.ContainsKey("2 6 2"));
		Assert.False(voxels.ContainsKey("3 1 3") || voxels.ContainsKey("1 6 1") || voxels.ContainsKey("3 7 3"));
		// Exactly one of x 8 or x 12 at z 2 is filled, so the annex sits on one side only.
		Assert.NotEqual(voxels.ContainsKey("8 0 2"), voxels.ContainsKey("12 0 2"));
	}

	[Fact]
	public void SuburbBuildsSixteenHousesInFourRows () {
		Script<Test_SuburbHouse00>();
		Dictionary<string, string> voxels = Saved();
		// Houses in the first row sit at differing z offsets. Each later row sits at z = row × 10,
		// for example row 2 at z 20.
		int[] x = { 0, 9, 18, 28 }, firstRowZ = { 2, 1, 0, 0 };
		for (int row = 0; row < 4; row++)
			for (int i = 0; i < 4; i++)
				Assert.True(voxels.ContainsKey(x[i] + " 0 " + (row == 0 ? firstRowZ[i] : row * 10)));
		Assert.False(voxels.ContainsKey("7 0 5") || voxels.ContainsKey("0 0 8"));
	}
}
