namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines where a cell label is shown relative to its cell.
	/// </summary>
	public enum NodeLayoutLabelPosition
	{
		/// <summary>Use the default position.</summary>
		Default,
		/// <summary>No label.</summary>
		None,
		/// <summary>Above the cell.</summary>
		Top,
		/// <summary>Below the cell.</summary>
		Bottom,
		/// <summary>Left of the cell.</summary>
		Left,
		/// <summary>Right of the cell.</summary>
		Right
	}
}
