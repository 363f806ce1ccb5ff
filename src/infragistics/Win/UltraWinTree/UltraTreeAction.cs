namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Actions that the tree can perform, e.g. through a key action mapping.
	/// </summary>
	public enum UltraTreeAction
	{
		FirstNode,
		LastNode,
		NextNode,
		PrevNode,
		ExpandNode,
		CollapseNode,
		ParentNode,
		ToggleCheckbox,
		CopyNodes,
		CutNodes
	}
}
