/*
 * Generates office buildings into a new voxel database at startup, one for each entry of xyLocs,
 * sized by the entry of xyzSize with the same index. Each building gets a random wall colour and
 * grey floor and column colours. Start creates the empty volume, makeBuilding writes voxels into
 * it, and a single CommitChanges call at the end saves every building.
 */
using System;
using UnityEngine;
using Cubiquity;

public class Test_OfficePark : MonoBehaviour {
	public Vector2[] xyLocs;
	public Vector3i[] xyzSize;
	public int fullWidth = 120;
	public int fullHeight = 50;
	public int fullDepth = 40;
	public int wallThickness = 2;
	public int windowSpacing = 6;
	
	private void Start() {
		
		System.Random random = new System.Random();
		int seed = random.Next();
		
		string path = Paths.voxelDatabases + "/building-" + seed + ".vdb";
		ColoredCubesVolumeData data = VolumeData.CreateEmptyVolumeData<ColoredCubesVolumeData>(new Region(0,0,0, fullWidth-1, fullHeight-1, fullDepth-1),path);

		// xyzSize needs at least as many entries as xyLocs, since both are read with the same
		// index.
		for(int i=0; i<xyLocs.Length; i++){
			
			int houseR = UnityEngine.Random.Range(0,255);
			int houseG = UnityEngine.Random.Range(0,255);
			int houseB = UnityEngine.Random.Range(0,255);
			QuantizedColor houseColor = new QuantizedColor((byte)houseR, (byte)houseG, (byte)houseB, 255);
			
			// Range(0,127) yields 0 to 126, so the floor grey is never brighter than mid-grey.
			int roofR = UnityEngine.Random.Range(0,127);
			QuantizedColor roofColor = new QuantizedColor((byte)roofR, (byte)roofR, (byte)roofR, 255);
			
			int columnR = UnityEngine.Random.Range(0,255);
			QuantizedColor columnColor = new QuantizedColor((byte)columnR, (byte)columnR, (byte)columnR, 255);
			
			makeBuilding((int)xyLocs[i].x, (int)xyLocs[i].y, xyzSize[i], houseColor, columnColor, roofColor, data);
			
		}
		
		data.CommitChanges();
		UnityEngine.Debug.Log("Voxel database has been saved to '" + path + "'");
	}

	public void makeBuilding(int xAnchor, int zAnchor, Vector3i dim, QuantizedColor houseColor, QuantizedColor columns, QuantizedColor roofColor, ColoredCubesVolumeData data){
		int d = dim.z;
		int w = dim.x;
		int h = dim.y;
		
		for(int iz = zAnchor; iz < zAnchor+d; iz++) {
			for(int ix = xAnchor; ix < xAnchor+w; ix++) {
				for(int iy = 0; iy < h; iy++){
					// Layers 0, 6, 12 and so on are solid slabs across the whole footprint,
					// including the hollow interior.
					if(iy % 6 == 0){
						data.SetVoxel(ix, iy, iz, roofColor);
						continue;
					}
					// Voxels more than wallThickness from every side are skipped, which leaves a
					// hollow shell.
					if(ix > xAnchor+wallThickness-1 && ix < xAnchor+w - wallThickness && iz > zAnchor+wallThickness-1 && iz < zAnchor+d - wallThickness){
						continue;	
					}
					// Column tests use absolute coordinates, not offsets from the anchor, so
					// column positions shift with the anchor. Outer-face voxels off the spacing
					// stay empty and act as windows.
					if(ix == xAnchor || ix == xAnchor+w -1){
						if(iz % windowSpacing == 0){
							data.SetVoxel(ix, iy, iz, columns);
						}
					}else if(iz == zAnchor || iz == zAnchor+d -1 ){
						if(ix % windowSpacing == 0){
							data.SetVoxel(ix, iy, iz, columns);
						}
					}else{
						// Fills the inner wall layers behind the outer faces.
						data.SetVoxel(ix, iy, iz, houseColor);
					}
				}
			}
		}
	}
}
