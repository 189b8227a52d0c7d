/*
 * Gives a new terrain renderer, in edit mode too, its own copy of the Triplanar material when none
 * is assigned.
 */
using UnityEngine;

namespace Cubiquity
{
	[ExecuteInEditMode]
	public class TerrainVolumeRenderer : VolumeRenderer
	{
		void Awake()
		{
			// Instantiate this defaults if they haven't been set yet.
			// This should generally only happen at the very start of a project.
			if(material == null)
			{
				material = Object.Instantiate(Resources.Load("Materials/Triplanar", typeof(Material))) as Material;
			}
		}
	}
}
