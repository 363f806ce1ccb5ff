namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Bit flags that describe the state of the tree, used by key action mappings.
	/// </summary>
	[System.Flags]
	public enum UltraTreeState
	{
		Node = 0x1,
		NodeExpanded = 0x2,
		NodeHasChildren = 0x4,
		NodeCheckBox = 0x8,
		NodeFirst = 0x10,
		NodeLast = 0x20,
		RootNode = 0x40
	}
}
