namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Actions that the tree can perform, e.g. through a key action mapping.
	/// </summary>
	public enum UltraTreeAction
	{
		/// <summary>Activates the first visible node.</summary>
		FirstNode,
		/// <summary>Activates the last visible node.</summary>
		LastNode,
		/// <summary>Activates the next visible node.</summary>
		NextNode,
		/// <summary>Activates the previous visible node.</summary>
		PrevNode,
		/// <summary>Expands the active node.</summary>
		ExpandNode,
		/// <summary>Collapses the active node.</summary>
		CollapseNode,
		/// <summary>Activates the parent of the active node.</summary>
		ParentNode,
		/// <summary>Toggles the check box or option button of the active node.</summary>
		ToggleCheckbox,
		/// <summary>Copies the selected nodes to the clipboard.</summary>
		CopyNodes,
		/// <summary>Cuts the selected nodes to the clipboard.</summary>
		CutNodes
	}
}
