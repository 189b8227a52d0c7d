namespace Cubiquity
{
	public class ColoredCubesVolumeCollider : VolumeCollider
	{
	}
}
