namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Indexes of the bitmaps the tree caches for drawing.
	/// </summary>
	public enum CachedBitmapIndex
	{
		/// <summary>The collapsed Windows Vista expansion indicator.</summary>
		WindowsVistaExpansionIndicatorCollapsed,
		/// <summary>The expanded Windows Vista expansion indicator.</summary>
		WindowsVistaExpansionIndicatorExpanded,
		/// <summary>The hot tracked collapsed Windows Vista expansion indicator.</summary>
		WindowsVistaExpansionIndicatorCollapsedHotTracked,
		/// <summary>The hot tracked expanded Windows Vista expansion indicator.</summary>
		WindowsVistaExpansionIndicatorExpandedHotTracked
	}
}
