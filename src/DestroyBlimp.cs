/*
 * Turns a click on the voxel volume into a staged destruction. A click that hits a solid voxel
 * queues every solid voxel inside a sphere and adds a Rigidbody so the volume falls. Update first
 * paints queued voxels red. After 4 seconds it also empties them in batches and may spawn a
 * burning cube for each one. When the delete queue runs dry, the game object is destroyed.
 */
using UnityEngine;
using Cubiquity;
using System.Collections.Generic;

public class DestroyBlimp : MonoBehaviour
{
	private ColoredCubesVolume coloredCubesVolume = null;
	/// <summary>
	/// DestroyVoxels counts alpha above 127 as solid, so red (alpha 230) stays solid while empty
	/// (alpha 0) clears a voxel.
	/// </summary>
	private QuantizedColor red = new QuantizedColor (170, 60,32, 230);
	private QuantizedColor empty = new QuantizedColor (0, 0, 0, 0);

	/// <summary>
	/// Separate clocks for the red pass and the delete pass; each is reset only when its own pass
	/// runs.
	/// </summary>
	private float timer = 0;
	float delay = 0;

	private bool destroy1 = false;
	private bool destroy2 = false;

	public bool destroyed = false;

	/// <summary>
	/// Both queues get the same voxels in DestroyVoxels' scan order, and entries are always taken
	/// from the front.
	/// </summary>
	private List<Vector3i> voxelsToOrange = new List<Vector3i>();
	private List<Vector3i> voxelsToDelete = new List<Vector3i>();

	private Material fakeVoxelMaterial;
	public Texture diffuseMap = null;
	public Texture normalMap = null;
	public float noise;

	public bool _____burningCube_____;
	public GameObject burningCube;
	public float burningCubeRate = .3f;
	public float lifeSpan = 4;
	private GameObject aBurningCube;
	private bool isMouseAlreadyDown = false;

	void Start ()
	{


		// Assigning shaderKeywords replaces the whole keyword list, so only DIFFUSE_TEXTURE_ON
		// ends up enabled.
		fakeVoxelMaterial = Resources.Load("Materials/FakeColoredCubes", typeof(Material)) as Material;

		if(diffuseMap != null)
		{
			List<string> keywords = new List<string>();
     		keywords.Add("DIFFUSE_TEXTURE_ON");
     		fakeVoxelMaterial.shaderKeywords = keywords.ToArray();	

			fakeVoxelMaterial.SetTexture("_DiffuseMap", diffuseMap);
		}



		fakeVoxelMaterial.SetTexture("_NormalMap", normalMap);
		fakeVoxelMaterial.SetFloat("_NoiseStrength", noise);

		// Find the object representing our terrain.
		coloredCubesVolume = gameObject.GetComponent<ColoredCubesVolume>();

		if (coloredCubesVolume == null)
		{
			Debug.LogError("This 'ClickToDestroy' script should be attached to a game object with a ColoredCubesVolume component");
		}
	}

	void Update()
	{
		timer  += Time.deltaTime;
		delay += Time.deltaTime;

		if (coloredCubesVolume == null)
		{
			return;
		}

		if(Input.GetMouseButton(0))
		{
		    // Only the first frame of a held press picks; the flag clears on release.
		    if(!isMouseAlreadyDown)
		    {
		    	Vector2 mousePosition2D = Input.mousePosition;
				Ray ray = Camera.main.ScreenPointToRay(new Vector3(mousePosition2D.x, mousePosition2D.y, 0.0f));

				PickVoxelResult result;
				// The pick result only gates the call: the sphere is centered at voxel (30, 30,
				// 30) with radius 50 whatever was hit.
				bool didPick = Picking.PickFirstSolidVoxel(coloredCubesVolume, ray, 1000.0f, out result);

				if(didPick == true)
				{
					int range = 50;
		   			DestroyVoxels(30, 30, 30, range);
				}

		    	isMouseAlreadyDown = true;
		    }
		}
		else
		{
		    isMouseAlreadyDown = false;
		}

	  	// At most one batch of 30 runs per frame, so 3000 queued voxels need 100 ticks, at least 5
	  	// seconds.
	  	if(destroy1 == true && timer > .05f)
		{
			timer = 0;
			for(int i = 0; i < 30; i++)
			{
				if(voxelsToOrange.Count == 0) {break;}
		  		coloredCubesVolume.data.SetVoxel(voxelsToOrange[0].x, voxelsToOrange[0].y, voxelsToOrange[0].z, red);

		        voxelsToOrange.RemoveAt(0);
			}
		}


		if(destroy2 == true && delay > .05f)
		{
			Debug.Log("empty");
			delay = 0;
			for(int i = 0; i < 30; i++)
			{
				// An empty queue destroys the whole game object and skips the remaining
				// iterations.
				if(voxelsToDelete.Count == 0) 
				{
					Destroy(gameObject);
					break;
				}
		        // Set the voxel at the indicated location to be empty.
		  		coloredCubesVolume.data.SetVoxel(voxelsToDelete[0].x, voxelsToDelete[0].y, voxelsToDelete[0].z, empty);

		  		createCube(voxelsToDelete[0].x, voxelsToDelete[0].y, voxelsToDelete[0].z, fakeVoxelMaterial, red, Vector3.down);
		        voxelsToDelete.RemoveAt(0);
			}
		}
	}

	/// <summary>
	/// Solid here means alpha of at least 127; a voxel is on the surface when a face neighbour has
	/// alpha below 127.
	/// </summary>
	public bool IsSurfaceVoxel(int x, int y, int z)
    {
      if(coloredCubesVolume.data.GetVoxel(x, y, z).alpha < 127)
      {
        return false;
      }

      // Check neighbours
      if(coloredCubesVolume.data.GetVoxel(x + 1, y, z).alpha < 127){return true;}
      if(coloredCubesVolume.data.GetVoxel(x - 1, y, z).alpha < 127){return true;}
      if(coloredCubesVolume.data.GetVoxel(x, y + 1, z).alpha < 127){return true;}
      if(coloredCubesVolume.data.GetVoxel(x, y - 1, z).alpha < 127){return true;}
      if(coloredCubesVolume.data.GetVoxel(x, y, z + 1).alpha < 127){return true;}
      if(coloredCubesVolume.data.GetVoxel(x, y, z - 1).alpha < 127){return true;}

      return false;
    }

	public void DestroyVoxels(int xPos, int yPos, int zPos, int range)
	{
		// Queued voxels stay solid while red, so a second call would queue them twice.
		if(destroy1 == true) {return;}


		// Copies the renderer's diffuse map, normal map and noise strength so the debris matches
		// the volume; this local hides the field.
		Material fakeVoxelMaterial = Resources.Load("Materials/FakeColoredCubes", typeof(Material)) as Material;
		var tex = coloredCubesVolume.GetComponent<ColoredCubesVolumeRenderer>().material.GetTexture("_DiffuseMap");

		if(tex != null) //If the object has a texture on it
		{
			List<string> keywords = new List<string>();
     		keywords.Add("DIFFUSE_TEXTURE_ON");
     		fakeVoxelMaterial.shaderKeywords = keywords.ToArray();	

			fakeVoxelMaterial.SetTexture("_DiffuseMap", tex);
		}

		// Asign with the same parameter of the original volume
		fakeVoxelMaterial.SetTexture("_NormalMap", coloredCubesVolume.GetComponent<ColoredCubesVolumeRenderer>().material.GetTexture("_NormalMap"));
		fakeVoxelMaterial.SetFloat("_NoiseStrength", coloredCubesVolume.GetComponent<ColoredCubesVolumeRenderer>().material.GetFloat("_NoiseStrength"));


		Vector3 center = new Vector3(xPos,yPos,zPos);
		int r = range*range;

		//http://stackoverflow.com/questions/1700547/find-neighbour-cubes-in-a-three-dimensional-array/1700616#1700616
		for(int z = zPos-range; z<zPos+range; z++)
		{
			for(int y = yPos-range; y<yPos+range; y++)
			{
				for(int x = xPos-range; x<xPos+range; x++)
				{
					int distX = x - xPos;
					int distY = y - yPos;
					int distZ = z - zPos;
					int dist  = (distX*distX) + (distY*distY) + (distZ*distZ);

					if(dist < r)
					{
						// Check that they are solid
						QuantizedColor voxelColor = coloredCubesVolume.data.GetVoxel(x,y,z);
						if(voxelColor.alpha  > 127)
						{
							// Adapt the bubble for the impact
							Vector3i auxVoxel = new Vector3i(x,y,z);
							voxelsToDelete.Add(auxVoxel);
							voxelsToOrange.Add(auxVoxel);
						}
					}

				}
			}
		}


		// A new Rigidbody uses gravity, so the volume drops; mass 0.1 and drag 2 set how it falls.
		gameObject.AddComponent<Rigidbody>();
        GetComponent<Rigidbody>().mass = 0.1f;
        GetComponent<Rigidbody>().drag = 2;
		destroy1 = true;
		// The red pass gets a 4 second head start before any voxel is emptied.
		Invoke("setDestroy2", 4);
	}

	private void setDestroy2()
	{
		destroy2 = true;
	}





    public void createCube(int x, int y, int z, Material fakeVoxelMaterial, QuantizedColor color, Vector3 direction)
    {
		// A burning cube appears with probability burningCubeRate, and the prefab needs a
		// Rigidbody for the force calls.
		if(burningCube != null && Random.Range (0f, 1f) < burningCubeRate )
		{
			aBurningCube = GameObject.Instantiate(burningCube);

			aBurningCube.transform.parent = coloredCubesVolume.transform;
			aBurningCube.transform.localPosition = new Vector3(x, y, z);
			aBurningCube.transform.localRotation = Quaternion.identity;
			aBurningCube.transform.localScale = new Vector3(.9f, .9f, .9f) * Random.Range (.5f, 1.5f);

			// Torque depends only on the coordinates, so a given voxel always spins the same way;
			// for x = 1 the first component is about 11.4.
			float i = x * 1436523.4f % 56;
			float j = y * 56143.4f % 43;
			float k = z * 22873.4f % 38;
			Vector3 m = new Vector3(0, 2, 0);
			aBurningCube.GetComponent<Rigidbody>().AddTorque (i, j, k);
			// Update passes Vector3.down, so debris is pushed downward with a force of 2500.
			aBurningCube.GetComponent<Rigidbody>().AddForce(direction.normalized * 2500);
		}
    }

}
