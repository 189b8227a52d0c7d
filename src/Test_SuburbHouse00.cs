using System;
using UnityEngine;
using Cubiquity;

// Voxel database Setup_02-02 creates a sivariety of housess.

public class Test_SuburbHouse00 : MonoBehaviour {

	private void Start() {
		int fullWidth = 40;
		int fullHeight = 50;
		int fullDepth = 40;
		
		System.Random random = new System.Random();
		int seed = random.Next();
		
		string path = Paths.voxelDatabases + "/house-" + seed + ".vdb";
		// 40x50x40
		ColoredCubesVolumeData data= VolumeData.CreateEmptyVolumeData<ColoredCubesVolumeData>(new Region(0,0,0, fullWidth-1, fullHeight-1, fullDepth-1),path);
		
		// Colors
		QuantizedColor redColor = new QuantizedColor(255, 0, 0, 255);
		QuantizedColor blueColor = new QuantizedColor(0, 0, 255, 255);
		QuantizedColor grayColor = new QuantizedColor(127, 127, 127, 255);
		QuantizedColor whiteColor = new QuantizedColor(255, 255, 255, 255);
		QuantizedColor yellowColor = new QuantizedColor(255, 255, 0, 255);
		QuantizedColor darkColor = new QuantizedColor(50, 50, 50, 255);
		
		// w,d,h,houseColor,roofColor
		buildHouse(0, 2, 6, 4, 2, redColor, darkColor, data);
		buildHouse(9, 1, 4, 4, 3, whiteColor, grayColor, data);
		buildHouse(18, 0, 4, 6, 2, yellowColor, darkColor, data);
		buildHouse(28, 0, 4, 6, 3, blueColor, darkColor, data);
		// --
		buildHouse(0, 10, 4, 4, 2, blueColor, grayColor, data);
		buildHouse(9, 10, 4, 6, 4, grayColor, darkColor, data);
		buildHouse(18, 10, 6, 4, 2, redColor, darkColor, data);
		buildHouse(28, 10, 4, 6, 3, yellowColor, darkColor, data);
		// --
		buildHouse(0, 20, 6, 4, 3, blueColor, darkColor, data);
		buildHouse(9, 20, 4, 4, 2, whiteColor, darkColor, data);
		buildHouse(18, 20, 6, 5, 3, yellowColor, grayColor, data);
		buildHouse(28, 20, 4, 6, 2, redColor, grayColor, data);
		// --
		buildHouse(0, 30, 4, 4, 2, whiteColor, grayColor, data);
		buildHouse(9, 30, 5, 5, 3, blueColor, darkColor, data);
		buildHouse(18, 30, 4, 5, 3, redColor, darkColor, data);
		buildHouse(28, 30, 4, 6, 3, whiteColor, darkColor, data);

		data.CommitChanges();
		UnityEngine.Debug.Log("Voxel database has been saved to '" + path + "'");
	}

	public void buildHouse(int xAnchor, int zAnchor, int w, int d, int h, QuantizedColor houseColor, QuantizedColor roofColor, ColoredCubesVolumeData data){
	int wallthickness = 2;
	int overhang = 0; // number of blocks a roof overhangs the house in all direcitons

	w += overhang*2; // derive the full size of the roof wiht overhang
	d += overhang*2;
	int roofnHeight = h;
	if(w > d){
		h += w/2;
	}else{
		h += d/2;
	}
	
	int fullWidth = w;
	int fullDepth = d;
	int offx = 0, offy = 0;
	int x = xAnchor + overhang; // set the start poiint of the building to include the overhang
	int z = zAnchor + overhang;
	bool center = false;
	for(int iy = 0; iy < h; iy++){
		// if the roof peak section is completed, decrease the full width and depth by one on all sides
		if(iy > roofnHeight-1 && center == false){
			x -= overhang;
			z -= overhang;
			center = true;
			offy = overhang;
		}else if (iy > roofnHeight && center == true){ // if we've started the roof peak section, increase the starting point by one on all sides
			x += 1;
			z += 1;
			offx += 1;
		} 
		// remove overhang applied to width and depth to constrain the size the house while keeping the size of the peak
		for(int iz = z; iz < z+(fullDepth - offx*2) + offy*2; iz++) {
			for(int ix = x; ix < x+(fullWidth - offx*2) + offy*2; ix++) {
				if(iy >= roofnHeight){
					data.SetVoxel(ix, iy, iz, roofColor);
					continue;
				}else if(iy%10 == 0){
					data.SetVoxel(ix, iy, iz, roofColor);
					continue;
				}
				if(ix-x > wallthickness-1 && ix-x < w - wallthickness && iz - z > wallthickness-1 && iz-z < d - wallthickness){
					continue;	
				}
				data.SetVoxel(ix, iy, iz, houseColor);
			}
		}
	}

	}
}
