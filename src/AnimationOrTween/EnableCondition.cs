namespace AnimationOrTween
{
	// Optional action to perform when the animation is activated
	public enum EnableCondition
	{
		DoNothing = 0,
		/// <summary>
		/// Zero leaves the disabled state alone; the other two choose how a disabled target is
		/// handled.
		/// </summary>
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}
