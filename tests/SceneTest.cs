using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene at time zero.
public abstract class SceneTest {
	protected SceneTest () { Host.Reset(); }

	// A voxel database: "x y z" to the voxel's bytes.
	protected static Dictionary<string, string> Read (string path) {
		return File.ReadLines(path).Skip(1).ToDictionary(l => string.Join(" ", l.Split(' ').Take(3)), l => string.Join(" ", l.Split(' ').Skip(3)));
	}

	protected static objectPool Pool (int amount) {
		objectPool pool = Game.Pool();
		pool.pooledVoxelAmount = pool.pooledBurningAmount = pool.pooledCitizenAmount = amount;
		return pool;
	}

	protected static int Active (List<GameObject> pooled) { return pooled.Count(g => g.activeSelf); }
}
