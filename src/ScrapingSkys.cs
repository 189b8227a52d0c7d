/*
 * Builds a hollow white tower that steps in one voxel per side at each floor slab, every tenth
 * layer. Columns are filled bottom to top, with width, depth, floor and newFloor as per-column
 * setback state.
 */
using UnityEngine;
using Cubiquity;
using Cubiquity.Impl;

public class ScrapingSkys : MonoBehaviour {

	public int original_width, original_depth, width = 24, height = 131, depth = 24;
	public int wallThickness = 2;
	public int windowSpacing = 6;
	public bool newFloor = true;
	public int floor = -1;


	// Use this for initialization
	void Start () {
		original_width = width;
		original_depth = depth;
		System.Random rnd = new System.Random();
		int rx = rnd.Next();		
		
		string exampleVoxelDatabasePath = Cubiquity.Paths.voxelDatabases + "/" + "White_" + height + "_" + width + "_" + depth + "-00" + ".vdb";    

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
				for(int y = 0; y < height; y++)						
				{
					if ((y%10) == 0)
					{
						if (newFloor == true)
						{
							// Runs once per slab, since the layers between slabs set newFloor
							// again: after k slabs floor is k-1 and width is original_width-k, so
							// with defaults the slabs at y=0 and y=10 span x 0..23 and 1..22.
							newFloor = false;
							width--;
							depth--;
							floor++;
						}
						// With the 24-wide defaults the slab at y=120 would need 12 ≤ x ≤ 11, so
						// nothing is placed from there up.
						if (x >= (floor) && x <= width && z >= (floor) && z <= depth)
						{
							volume.SetVoxel(x, y, z, floorColor);
						}						
					}
					else
					{
						newFloor = true;
						
						// Voxels deeper than wallThickness inside the current footprint stay
						// empty; with floor 0 that is x and z 2..21.
						if (x > (wallThickness + floor-1) && x < (original_width-floor-wallThickness) 
							&& z > (wallThickness + floor-1) && z < (original_depth-floor-wallThickness))
						{
							// do nothing
						}
						else
						{
							// The outermost face only gets white posts at absolute z multiples of
							// windowSpacing (0, 6, 12, 18 by default); the gaps are windows.
							if(x == (0+floor) || x == (original_width-1-floor))
							{
								if (x<floor || x > (original_width-floor-1) || z<floor || z > (original_depth-floor-1))							
								{
									// do nothing
								}
								else
								{
									if(z%windowSpacing == 0)
									{
										volume.SetVoxel(x, y, z, white);
									}						
								}
							}
							else if(z == (0+floor) || z == (original_depth-1-floor)) 
							{
								if (x<floor || x > (original_width-floor-1) || z<floor || z > (original_depth-floor-1))							
								{
									// do nothing
								}
								else
								{
									if(x%windowSpacing == 0)
									{
										volume.SetVoxel(x, y, z, white);
									}						
								}
							}
							else
							{
								if (x<floor || x > (original_width-floor-1) || z<floor || z > (original_depth-floor-1))							
								{
									
								}
								else
								{
									// Inner wall layers get grey bands every third layer, white
									// where x and z are both multiples of 3.
									if(y%3 == 0 || y%6 == 0)
									{
										if( x%3 != 0 || z%3 != 0)
										{
											volume.SetVoxel(x, y, z, grey);
											continue;
										}
									}							
									volume.SetVoxel(x, y, z, white);
								}
							}
						}
					}	
				}
				// Reset before the next column, because the x and z loop bounds read width and
				// depth.
				width = original_width;
				depth = original_depth;
				floor = -1;
				newFloor = true;
			}
		}

		// We now inform the volume that we're done with our changes. This is more efficient than setting each 
		// voxel individually because the volume can update its internal data structures just once at the end. 
		volume.CommitChanges();

		Debug.Log("Voxel database has been saved to '" + exampleVoxelDatabasePath + "'");
	}
}
