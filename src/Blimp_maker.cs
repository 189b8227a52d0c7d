/*
 * Saves a new colored-cube voxel database holding a solid white block that covers the full width
 * and depth from y = 10 to the top, committed once after filling.
 */
using UnityEngine;
using Cubiquity;
using Cubiquity.Impl;

public class Blimp_maker : MonoBehaviour {

	public int width = 30, height = 50, depth = 70;

	// Use this for initialization
	void Start () {
		
		System.Random rnd = new System.Random();
		int rx = rnd.Next();		
		
		// The random number gives repeated runs different file names in most cases.
		string exampleVoxelDatabasePath = Cubiquity.Paths.voxelDatabases + "/building" + "-" + rx + ".vdb";    

		// Region corners are inclusive, hence the -1 on each size.
		ColoredCubesVolumeData volume = Cubiquity.VolumeData.CreateEmptyVolumeData<ColoredCubesVolumeData>(new Region(0,0,0,width-1,height-1,depth-1), exampleVoxelDatabasePath);

		// Here we create some named materials
		// These values are 'quantized' - see Cubiquity.QuantizedColor for details
		QuantizedColor red = new QuantizedColor(255,0,0,255);
		QuantizedColor blue = new QuantizedColor(0,0,255,255);
		QuantizedColor grey = new QuantizedColor(127,127,127,255);
		QuantizedColor white = new QuantizedColor(255,255,255,255);
		QuantizedColor yellow = new QuantizedColor(255,255,0,255);
		QuantizedColor floorColor = new QuantizedColor(50,50,50,255);

		// Here we iterate over every voxel in our volume, setting the color as we go.
		for(int z = 0; z < depth; z++)
		{
			for(int x = 0; x < width; x++)
			{
				// Starting at 10 leaves the lowest ten layers empty; with the defaults 30 × 40 ×
				// 70 = 84000 voxels are set.
				for(int y = 10; y < height; y++)
				{			
					
					volume.SetVoxel(x, y, z, white);

				}
			}
		}

		// We now inform the volume that we're done with our changes. This is more efficient than setting each 
		// voxel individually because the volume can update its internal data structures just once at the end. 
		volume.CommitChanges();

		Debug.Log("Voxel database has been saved to '" + exampleVoxelDatabasePath + "'");
	}
}
