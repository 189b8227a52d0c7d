using System;
using UnityEngine;
using Cubiquity;

public class Test_Neighborhood : MonoBehaviour {
	public Vector2[] xyLocs;
	public Vector3i[] xyzSize;
	public int fullWidth = 40;
	public int fullHeight = 50;
	public int fullDepth = 40;
	
	private void Start() {

		System.Random random = new System.Random();
		int seed = random.Next();
		
		string path = Paths.voxelDatabases + "/house-" + seed + ".vdb";
		ColoredCubesVolumeData data = VolumeData.CreateEmptyVolumeData<ColoredCubesVolumeData>(new Region(0,0,0, fullWidth-1, fullHeight-1, fullDepth-1),path);

		for(int i=0; i<xyLocs.Length; i++){

			int houseR = UnityEngine.Random.Range(0,255);
			int houseG = UnityEngine.Random.Range(0,255);
			int houseB = UnityEngine.Random.Range(0,255);
			QuantizedColor houseColor = new QuantizedColor((byte)houseR, (byte)houseG, (byte)houseB, 255);
		
			int roofR = UnityEngine.Random.Range(0,127);
			QuantizedColor roofColor = new QuantizedColor((byte)roofR, (byte)roofR, (byte)roofR, 255);

			buildHouse ((int)xyLocs[i].x, (int)xyLocs[i].y, xyzSize[i], houseColor, roofColor, data);

			if(UnityEngine.Random.Range(0f,1f) < 0.5f ){
				buildHouse ((int)xyLocs[i].x + xyzSize[i].x, (int)xyLocs[i].y + xyzSize[i].z - 4, new Vector3i(4,1,4), houseColor, roofColor, data);
			}else{
				buildHouse ((int)xyLocs[i].x + xyzSize[i].x + 4, (int)xyLocs[i].y + xyzSize[i].z - 4, new Vector3i(4,1,4), houseColor, roofColor, data);
			}

		}

		data.CommitChanges();
		UnityEngine.Debug.Log("Voxel database has been saved to '" + path + "'");
	}
	
	public void buildHouse(int xAnchor, int zAnchor, Vector3i dim, QuantizedColor houseColor, QuantizedColor roofColor, ColoredCubesVolumeData data){
		int w = dim.x;
		int h = dim.y;
		int rh; // roofnHeight
		int d = dim.z;
		int wallthickness = 2;
		int overhang = 0; // number of blocks a roof overhangs the house in all direcitons
		
		w += overhang*2; // derive the full size of the roof wiht overhang
		d += overhang*2;
		rh = h;
		if(w > d){
			h += w/2;
		}else{
			h += d/2;
		}
		
		int offx = 0, offy = 0;
		int x = xAnchor + overhang; // set the start poiint of the building to include the overhang
		int z = zAnchor + overhang;
		bool center = false;
		for(int iy = 0; iy < h; iy++){
			// if the roof peak section is completed, decrease the full width and depth by one on all sides
			if(iy > rh-1 && center == false){
				x -= overhang;
				z -= overhang;
				center = true;
				offy = overhang;
			}else if (iy > rh && center == true){ // if we've started the roof peak section, increase the starting point by one on all sides
				x += 1;
				z += 1;
				offx += 1;
			} 
			// remove overhang applied to width and depth to constrain the size the house while keeping the size of the peak
			for(int iz = z; iz < z+((d-offx*2) + offy*2); iz++) {
				for(int ix = x; ix < x+((w-offx*2) + offy*2); ix++) { 
					if(iy >= rh){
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
