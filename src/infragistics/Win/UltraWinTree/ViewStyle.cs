namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines how the tree arranges the columns of its nodes.
	/// </summary>
	public enum ViewStyle
	{
		Default,
		Standard,
		OutlookExpress,
		Grid,
		FreeForm
	}
}
