namespace AnimationOrTween
{
	// What direction to play the animation
	public enum Direction
	{
		/// <summary>
		/// Forward and Reverse are opposite signs, and Toggle sits between them at zero.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
