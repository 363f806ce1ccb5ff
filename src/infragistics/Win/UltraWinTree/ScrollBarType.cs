namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Identifies a scroll bar of the tree.
	/// </summary>
	public enum ScrollBarType
	{
		vertical,
		horizontal
	}
}
