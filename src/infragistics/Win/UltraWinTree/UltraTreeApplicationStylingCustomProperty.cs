namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The custom properties of the tree that an application style can set.
	/// </summary>
	public enum UltraTreeApplicationStylingCustomProperty
	{
		DisplayStyle,
		DrawsFocusRect,
		ExpansionIndicatorImageCollapsed,
		ExpansionIndicatorImageExpanded,
		ExpansionIndicatorImageCollapsedHotTracked,
		ExpansionIndicatorImageExpandedHotTracked,
		ExpansionIndicatorPadding,
		ExpansionIndicatorSize,
		HideExpansionIndicators
	}
}
