namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines the sort direction of a column.
	/// </summary>
	public enum SortType
	{
		/// <summary>Not sorted.</summary>
		None,
		/// <summary>Sorted in ascending order.</summary>
		Ascending,
		/// <summary>Sorted in descending order.</summary>
		Descending
	}
}
