using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
	/// <summary>
	/// Extension hook that replaces the camera position outright instead of adjusting its delta.
	/// POOrder ranks it among the overriders.
	/// </summary>
	public interface IPositionOverrider
	{
		/**
		 * Overrides current position and replaces it with the given value.
		 * 
		 * @param deltaTime Elapsed game time (or unscaled time in case of non gameplay extensions)
		 * @param originalPosition Current position (before some extension has adjusted it)
		 * 
		 * @return Returns overridden position
		 */
		Vector3 OverridePosition(float deltaTime, Vector3 originalPosition);

		int POOrder { get; set; }
	}
}
