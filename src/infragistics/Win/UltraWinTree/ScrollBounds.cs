namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines how far the tree can be scrolled.
	/// </summary>
	public enum ScrollBounds
	{
		Default,
		ScrollToLastItem,
		ScrollToFill
	}
}
