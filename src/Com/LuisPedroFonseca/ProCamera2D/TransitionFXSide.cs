/*
 * Lists four transition sides: left, right, up and down.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum TransitionFXSide
	{
		Left,
		Right,
		Up,
		Down
	}
}
