namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Bit flags that describe the state of the tree, used by key action mappings.
	/// </summary>
	[System.Flags]
	public enum UltraTreeState
	{
		/// <summary>There is an active node.</summary>
		Node = 0x1,
		/// <summary>The active node is expanded.</summary>
		NodeExpanded = 0x2,
		/// <summary>The active node has child nodes.</summary>
		NodeHasChildren = 0x4,
		/// <summary>The active node shows a check box or an option button.</summary>
		NodeCheckBox = 0x8,
		/// <summary>The active node is the first visible node.</summary>
		NodeFirst = 0x10,
		/// <summary>The active node is the last visible node.</summary>
		NodeLast = 0x20,
		/// <summary>The active node is a root node.</summary>
		RootNode = 0x40
	}
}
