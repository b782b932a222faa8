using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
	/// <summary>
	/// Extension hook that may alter the camera's position delta before it is applied. PDCOrder
	/// ranks it among the other delta changers.
	/// </summary>
	public interface IPositionDeltaChanger
	{
		/**
		 * Adjusts delta position before it's applied to the camera.
		 * 
		 * @param deltaTime Elapsed game time (or unscaled time in case of non gameplay extensions)
		 * @param originalDelta Current position (before some extension might have adjusted it)
		 * 
		 * @return Returns adjusted delta position
		 */
		Vector3 AdjustDelta(float deltaTime, Vector3 originalDelta);

		int PDCOrder { get; set; }
	}
}
