namespace Com.LuisPedroFonseca.ProCamera2D
{
    /// <summary>
    /// Extension hook called after the camera has moved. PMOrder gives its rank among the
    /// post-movers.
    /// </summary>
    public interface IPostMover
    {
		/**
		 * Called after the camera has moved.
		 * 
		 * @param deltaTime Elapsed game time (or unscaled time in case of non gameplay extensions)
		 */
		void PostMove(float deltaTime);

		int PMOrder { get; set; }
	}
}
