namespace AnimationOrTween
{
	/// <summary>
	/// Specify tweening direction.
	/// </summary>

	public enum Direction
	{
		Reverse = -1,
		/// <summary>
		/// Toggle is 0, the default value of a Direction field.
		/// </summary>
		Toggle = 0,
		Forward = 1,
	}
}
