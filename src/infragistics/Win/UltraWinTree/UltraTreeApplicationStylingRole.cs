namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The roles of the tree's elements in an application style.
	/// </summary>
	public enum UltraTreeApplicationStylingRole
	{
		/// <summary>A node.</summary>
		TreeNode,
		/// <summary>A cell of a node.</summary>
		TreeCell
	}
}
