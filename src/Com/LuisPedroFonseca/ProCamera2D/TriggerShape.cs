/*
 * Two trigger shapes: CIRCLE and RECTANGLE, by their stated names.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum TriggerShape
	{
		CIRCLE,
		RECTANGLE
	}
}
