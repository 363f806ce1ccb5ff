namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines whether cell labels are shown with the cells or in a separate area.
	/// </summary>
	public enum NodeLayoutLabelStyle
	{
		Default,
		Separate,
		WithCellData
	}
}
