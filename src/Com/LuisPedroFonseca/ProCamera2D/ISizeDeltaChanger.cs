namespace Com.LuisPedroFonseca.ProCamera2D
{
	/// <summary>
	/// Size counterpart of IPositionDeltaChanger that adjusts the size delta before it applies.
	/// SDCOrder sets its rank.
	/// </summary>
	public interface ISizeDeltaChanger 
	{
		/**
		 * Adjusts size delta before it's applied to the camera.
		 * 
		 * @param deltaTime Elapsed game time (or unscaled time in case of non gameplay extensions)
		 * @param originalDelta Current delta (before some extension might have adjusted it)
		 * 
		 * @return Returns adjusted size delta
		 */
		float AdjustSize(float deltaTime, float originalDelta);

		int SDCOrder { get; set; }
	}
}
