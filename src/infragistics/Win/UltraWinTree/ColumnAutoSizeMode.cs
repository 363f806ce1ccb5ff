namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Which nodes' cells are measured when a column is auto-sized (by double-clicking a cell's right edge).
	/// </summary>
	public enum ColumnAutoSizeMode
	{
		Default,
		None,
		VisibleNodes,
		SiblingNodesOnly,
		AllNodes
	}
}
