namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The roles of the tree's elements in an application style.
	/// </summary>
	public enum UltraTreeApplicationStylingRole
	{
		TreeNode,
		TreeCell
	}
}
