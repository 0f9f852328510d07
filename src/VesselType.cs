/*
 * Integer codes 1 to 4 naming the kinds of vessel.
 */
namespace PistolGrip
{
	public class VesselType
	{
		public const int BARREL = 1;

		public const int BARREL_GROUP = 2;

		public const int TANK = 3;

		public const int BIN = 4;
		public VesselType()
		{
		}
	}
}
