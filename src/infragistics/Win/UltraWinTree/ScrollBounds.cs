namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines how far the tree can be scrolled.
	/// </summary>
	public enum ScrollBounds
	{
		/// <summary>Use the default setting, which depends on the display style.</summary>
		Default,
		/// <summary>The tree scrolls until the last node is at the top.</summary>
		ScrollToLastItem,
		/// <summary>The tree scrolls until the last node is at the bottom.</summary>
		ScrollToFill
	}
}
