namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Indexes of the bitmaps the tree caches for drawing.
	/// </summary>
	public enum CachedBitmapIndex
	{
		WindowsVistaExpansionIndicatorCollapsed,
		WindowsVistaExpansionIndicatorExpanded,
		WindowsVistaExpansionIndicatorCollapsedHotTracked,
		WindowsVistaExpansionIndicatorExpandedHotTracked
	}
}
