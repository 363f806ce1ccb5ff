namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines when a node shows an expansion indicator.
	/// </summary>
	public enum ShowExpansionIndicator
	{
		Default,
		Always,
		CheckOnDisplay,
		CheckOnExpand,
		Never
	}
}
