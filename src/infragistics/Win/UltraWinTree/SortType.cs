namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines the sort direction of a column.
	/// </summary>
	public enum SortType
	{
		None,
		Ascending,
		Descending
	}
}
