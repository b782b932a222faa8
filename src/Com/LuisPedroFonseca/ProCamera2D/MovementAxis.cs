/*
 * Lists three axis pairs for movement: XY, XZ and YZ.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum MovementAxis
	{
		XY, XZ, YZ
	}
}
