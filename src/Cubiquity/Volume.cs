/*
 * Base of the volume components. A flush request marks the meshes and colliders built from the
 * volume's data as out of date, for the renderer to rebuild.
 */
using UnityEngine;

namespace Cubiquity
{
	public abstract class Volume : MonoBehaviour
	{
		[System.NonSerialized]
		public bool flushRequested = false;

		public void RequestFlushInternalData()
		{
			flushRequested = true;
		}
	}
}
