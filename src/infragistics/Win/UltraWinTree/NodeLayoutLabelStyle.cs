namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines whether cell labels are shown with the cells or in a separate area.
	/// </summary>
	public enum NodeLayoutLabelStyle
	{
		/// <summary>Use the default style.</summary>
		Default,
		/// <summary>The labels are shown in a separate header area.</summary>
		Separate,
		/// <summary>The labels are shown with the cells.</summary>
		WithCellData
	}
}
