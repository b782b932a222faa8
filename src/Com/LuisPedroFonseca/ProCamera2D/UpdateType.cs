/*
 * Lists three update choices: LateUpdate, FixedUpdate and ManualUpdate.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum UpdateType
	{
		LateUpdate,
		FixedUpdate,
		ManualUpdate
	}
}
