namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Identifies a scroll bar of the tree.
	/// </summary>
	public enum ScrollBarType
	{
		/// <summary>The vertical scroll bar.</summary>
		vertical,
		/// <summary>The horizontal scroll bar.</summary>
		horizontal
	}
}
