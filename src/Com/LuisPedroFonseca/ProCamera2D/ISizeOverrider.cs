namespace Com.LuisPedroFonseca.ProCamera2D
{
	/// <summary>
	/// Replaces the camera size outright rather than adjusting its delta. SOOrder sets its rank
	/// among the overriders.
	/// </summary>
	public interface ISizeOverrider
	{
		/**
		 * Overrides current size and replaces it with the given value.
		 * 
		 * @param deltaTime Elapsed game time (or unscaled time in case of non gameplay extensions)
		 * @param originalSize Current size (before some extension has adjusted it)
		 * 
		 * @return Returns overridden size
		 */
		float OverrideSize(float deltaTime, float originalSize);

		int SOOrder { get; set; }
	}
}
