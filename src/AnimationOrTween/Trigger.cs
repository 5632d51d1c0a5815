namespace AnimationOrTween
{
	/// <summary>
	/// Trigger condition for the tween group.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Values are implicit from 0; inserting members shifts later ones.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,

		OnHoverTrue,
		OnHoverFalse,

		OnPressTrue,
		OnPressFalse,

		OnActivate,
		OnActivateTrue,
		OnActivateFalse,

		OnDoubleClick,

		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	} 
}
