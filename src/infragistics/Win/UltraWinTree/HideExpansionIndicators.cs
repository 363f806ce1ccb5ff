namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines when the expansion indicators are hidden.
	/// </summary>
	public enum HideExpansionIndicators
	{
		/// <summary>Use the default setting, which depends on the display style.</summary>
		Default,
		/// <summary>The expansion indicators are always shown.</summary>
		Never,
		/// <summary>The expansion indicators are hidden when the tree does not have the input focus.</summary>
		OnLostFocus,
		/// <summary>The expansion indicators are hidden when the mouse is not over the tree.</summary>
		OnMouseLeave,
		/// <summary>The expansion indicators are hidden when the tree has no focus and the mouse is not over it.</summary>
		OnLostFocusAndNotMouseOver
	}
}
