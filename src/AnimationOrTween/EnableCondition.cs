namespace AnimationOrTween
{
	/// <summary>
	/// Conditions under which the target component will be enabled.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Zero leaves the target alone; one enables it before playing.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
