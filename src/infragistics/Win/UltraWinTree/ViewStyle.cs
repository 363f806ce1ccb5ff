namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines how the tree arranges the columns of its nodes.
	/// </summary>
	public enum ViewStyle
	{
		/// <summary>Use the default view style (Standard).</summary>
		Default,
		/// <summary>Nodes show their text; no columns.</summary>
		Standard,
		/// <summary>One column set for all nodes, with the expansion indicators in a column.</summary>
		OutlookExpress,
		/// <summary>Nodes show their cells under column headers.</summary>
		Grid,
		/// <summary>Nodes show their cells in a free form layout.</summary>
		FreeForm
	}
}
