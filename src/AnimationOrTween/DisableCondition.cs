namespace AnimationOrTween
{
	/// <summary>
	/// Conditions under which the target component will be disabled.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Signs mirror Direction: -1 after reverse, 1 after forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
