/*
 * Integer codes for link drawing style, label alignment and layout mode.
 */
namespace com.quavanex.PPRNUIPsn.style
{ 
	public class GraphStyle
	{
		public const int ORTHOGONAL_LINKSTYLE = 2;

		public const int MIXED_LINKSTYLE = 99;

		public const int STRAIGHT_LINE_LINKSTYLE = 1;

		/// <summary>
		/// Codes overlap across groups (CENTER_ALIGNMENT and LAYOUT_FREE are both 0), so a value is
		/// only meaningful together with its group.
		/// </summary>
		public const int CENTER_ALIGNMENT = 0;

		public const int EAST_ALIGNMENT = 6;

		public const int WEST_ALIGNMENT = 7;

		public const int NORTH_ALIGNMENT = 8;

		public const int SOUTH_ALIGNMENT = 9;

		public const int LAYOUT_FREE = 0;

		public const int LAYOUT_LEVEL = 1;

		public const int LAYOUT_RADIAL = 2;
	}
}
