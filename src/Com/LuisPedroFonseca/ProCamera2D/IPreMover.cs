namespace Com.LuisPedroFonseca.ProCamera2D
{
    /// <summary>
    /// Extension hook called before the camera moves. PrMOrder gives its rank among the pre-movers.
    /// </summary>
    public interface IPreMover
    {
		/**
		 * Called before the camera moves.
		 * 
		 * @param deltaTime Elapsed game time (or unscaled time in case of non gameplay extensions)
		 */
		void PreMove(float deltaTime);

		int PrMOrder { get; set; }
	}
}
