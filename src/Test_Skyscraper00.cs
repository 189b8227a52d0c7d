/*
 * Generates one hollow tower into a new voxel database at startup. Every sixth layer is a solid
 * grey slab. The outermost faces hold dark columns only where the coordinate is a multiple of
 * windowSpacing, and the inner wall ring is blue. One triple loop fills the volume, then it is
 * committed once.
 */
using System;
using UnityEngine;
using Cubiquity;

public class Test_Skyscraper00 : MonoBehaviour {
	public int width = 24;
	public int height = 131;
	public int depth = 24;
	public int wallThickness = 2;
	public int windowSpacing = 6;

	private void Start() {

		System.Random random = new System.Random();
		int seed = random.Next();

		// The random seed only makes the file name differ between runs and plays no part in the
		// layout.
		string path = Paths.voxelDatabases + "/building-" + seed + ".vdb";
		ColoredCubesVolumeData data= VolumeData.CreateEmptyVolumeData<ColoredCubesVolumeData>(new Region(0,0,0, width-1, height-1, depth-1),path);
		
		// Colors
		QuantizedColor redColor = new QuantizedColor(255, 0, 0, 255);
		QuantizedColor blueColor = new QuantizedColor(0, 0, 255, 255);
		QuantizedColor grayColor = new QuantizedColor(127, 127, 127, 255);
		QuantizedColor whiteColor = new QuantizedColor(255, 255, 255, 255);
		QuantizedColor yellowColor = new QuantizedColor(255, 255, 0, 255);
		QuantizedColor darkColor = new QuantizedColor(50, 50, 50, 255);

		for(int iz = 0; iz < depth; iz++) {
			for(int ix = 0; ix < width; ix++){
				for(int iy = 0; iy < height; iy++){
					if(iy % 6 == 0){
						data.SetVoxel(ix, iy, iz, grayColor);
						continue;
					}
					if(ix > wallThickness-1 && ix<width-wallThickness && iz > wallThickness-1 && iz<depth-wallThickness){
						continue;	
					}
					if(ix == 0 || ix == width-1){
						// With depth 24 and windowSpacing 6, the x faces get columns at z = 0, 6,
						// 12 and 18, and the voxels between them stay empty.
						if(iz % windowSpacing == 0){
				 			data.SetVoxel(ix, iy, iz, darkColor);
						}
				 	}else if(iz == 0 || iz == depth-1 ){
				 		if(ix % windowSpacing == 0){
				 			data.SetVoxel(ix, iy, iz, darkColor);
						}
				 	}else{
				 		data.SetVoxel(ix, iy, iz, blueColor);
				 	}
				}
			}
		}
		
		data.CommitChanges();
		UnityEngine.Debug.Log("Voxel database has been saved to '" + path + "'");
	}
}
