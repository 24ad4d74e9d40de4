namespace AnimationOrTween
{
	// Optional action to perform when the animation has finished playing
	public enum DisableCondition
	{
		/// <summary>
		/// These values match Direction, so Reverse and Forward line up with their disable options.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
