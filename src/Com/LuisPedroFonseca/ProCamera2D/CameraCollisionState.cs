/*
 * Holds eight boolean flags, a V and an H one for each of four corners.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public struct CameraCollisionState
	{
		public bool VTopLeft;
		public bool HTopLeft;
		public bool VTopRight;
		public bool HTopRight;
		public bool VBottomLeft;
		public bool HBottomLeft;
		public bool VBottomRight;
		public bool HBottomRight;
	}
}
