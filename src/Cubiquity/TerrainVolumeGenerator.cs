/*
 * Fills terrain volumes: a flat layered floor built by the native Cubiquity library, or a sphere
 * around voxel (0,0,0) whose density sits in one of four material weights picked by distance from
 * that point.
 */
using UnityEngine;

namespace Cubiquity
{
	public class TerrainVolumeGenerator
	{
		public static void GenerateFloor(TerrainVolumeData volumeData, int lowerLayerHeight, uint lowerLayerMaterial, int upperLayerHeight, uint upperLayerMaterial) { 
			Cubiquity.Impl.CubiquityDLL.GenerateFloor(volumeData.volumeHandle.Value, lowerLayerHeight, lowerLayerMaterial, upperLayerHeight, upperLayerMaterial);
		}

		public static void GeneratePlanet(TerrainVolumeData volumeData, float planetRadius, float mat1Radius, float mat2Radius, float mat3Radius)
		{
			// Before using the data we want to modify it, we first survey what region it overs in
			Region region = volumeData.enclosingRegion;
			// We then create a MaterialSet which represents the values to write with
			MaterialSet materialSet = new MaterialSet();
			
			for (int z = region.lowerCorner.z; z <= region.upperCorner.z; z++)
			{ 
				for (int y = region.lowerCorner.y; y <= region.upperCorner.y; y++)
				{
					for (int x = region.lowerCorner.x; x <= region.upperCorner.x; x++)
					{
						// Distance is from the origin, not the middle of the region, so the planet
						// stays centred at (0,0,0) wherever the region lies.
						float distToCenter = Mathf.Sqrt(x*x + y*y + z*z);
						float density = -distToCenter;
						density += planetRadius;
						density *= 50.0f; // With this scale step between one voxel and the next will be reasonably small.
						density += 127.0f;
						// Density is 127 at planetRadius and drops 50 per voxel outward: with
						// radius 10, distances 9, 10, 11 and 13 give 177, 127, 77 and 0 after
						// clamping.
						byte clampedDensity = (byte)Mathf.Clamp(density, 0, 255);
						
						// The smallest radius is tested first, so the shells nest only when
						// mat3Radius < mat2Radius < mat1Radius; all four weights are rewritten
						// because one MaterialSet is reused.
						if(distToCenter < mat3Radius)
						{
							materialSet.weights[0] = 0;
							materialSet.weights[1] = 0;
							materialSet.weights[2] = 0;
							materialSet.weights[3] = clampedDensity;										
						}
						else if(distToCenter < mat2Radius)
						{
							materialSet.weights[0] = 0;
							materialSet.weights[1] = 0;
							materialSet.weights[2] = clampedDensity;
							materialSet.weights[3] = 0;
						}
						else if(distToCenter < mat1Radius)
						{
							materialSet.weights[0] = 0;
							materialSet.weights[1] = clampedDensity;
							materialSet.weights[2] = 0;
							materialSet.weights[3] = 0;						
						}
						else
						{
							materialSet.weights[0] = clampedDensity;
							materialSet.weights[1] = 0;
							materialSet.weights[2] = 0;
							materialSet.weights[3] = 0;			
						}						
						
						volumeData.SetVoxel(x, y, z, materialSet);
					}
				}
			}
		}
	}
}
