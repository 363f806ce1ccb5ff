namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Identifies a node relative to another node among its siblings.
	/// </summary>
	public enum NodePosition
	{
		/// <summary>The first sibling.</summary>
		First,
		/// <summary>The last sibling.</summary>
		Last,
		/// <summary>The next sibling.</summary>
		Next,
		/// <summary>The previous sibling.</summary>
		Previous
	}
}
