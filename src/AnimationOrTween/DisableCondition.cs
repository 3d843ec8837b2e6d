namespace AnimationOrTween
{
	/// <summary>
	/// Tween disabling condition, if any.
	/// </summary>

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		/// <summary>
		/// DoNotDisable is 0, so an unset field disables nothing.
		/// </summary>
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
