namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines when the expansion indicators are hidden.
	/// </summary>
	public enum HideExpansionIndicators
	{
		Default,
		Never,
		OnLostFocus,
		OnMouseLeave,
		OnLostFocusAndNotMouseOver
	}
}
