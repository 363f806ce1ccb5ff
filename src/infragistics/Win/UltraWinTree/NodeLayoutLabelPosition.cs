namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines where a cell label is shown relative to its cell.
	/// </summary>
	public enum NodeLayoutLabelPosition
	{
		Default,
		None,
		Top,
		Bottom,
		Left,
		Right
	}
}
