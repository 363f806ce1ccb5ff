namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The custom properties of the tree that an application style can set.
	/// </summary>
	public enum UltraTreeApplicationStylingCustomProperty
	{
		/// <summary>The DisplayStyle property.</summary>
		DisplayStyle,
		/// <summary>The DrawsFocusRect property.</summary>
		DrawsFocusRect,
		/// <summary>The ExpansionIndicatorImageCollapsed property.</summary>
		ExpansionIndicatorImageCollapsed,
		/// <summary>The ExpansionIndicatorImageExpanded property.</summary>
		ExpansionIndicatorImageExpanded,
		/// <summary>The ExpansionIndicatorImageCollapsedHotTracked property.</summary>
		ExpansionIndicatorImageCollapsedHotTracked,
		/// <summary>The ExpansionIndicatorImageExpandedHotTracked property.</summary>
		ExpansionIndicatorImageExpandedHotTracked,
		/// <summary>The ExpansionIndicatorPadding property.</summary>
		ExpansionIndicatorPadding,
		/// <summary>The ExpansionIndicatorSize property.</summary>
		ExpansionIndicatorSize,
		/// <summary>The HideExpansionIndicators property.</summary>
		HideExpansionIndicators
	}
}
