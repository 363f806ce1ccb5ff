namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Which nodes' cells are measured when a column is auto-sized (by double-clicking a cell's right edge).
	/// </summary>
	public enum ColumnAutoSizeMode
	{
		/// <summary>Resolved from the column set, then the tree's column settings; VisibleNodes when none sets it.</summary>
		Default,
		/// <summary>The column is not auto-sized.</summary>
		None,
		/// <summary>The cells of the nodes that can be scrolled into view (the expanded part of the tree).</summary>
		VisibleNodes,
		/// <summary>The cells of the node and its siblings.</summary>
		SiblingNodesOnly,
		/// <summary>The cells of every node of the tree.</summary>
		AllNodes
	}
}
