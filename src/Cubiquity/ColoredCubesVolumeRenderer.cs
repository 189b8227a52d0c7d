/*
 * Gives a new colored cubes renderer its own copy of the ColoredCubes material when none is
 * assigned.
 */
using UnityEngine;

namespace Cubiquity
{
	[ExecuteInEditMode]
	public class ColoredCubesVolumeRenderer : VolumeRenderer
	{
		void Awake()
		{
			if(material == null)
			{
				material = Object.Instantiate(Resources.Load("Materials/ColoredCubes", typeof(Material))) as Material;
			}
		}
	}
}
