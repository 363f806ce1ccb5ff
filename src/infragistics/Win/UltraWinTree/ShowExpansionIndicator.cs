namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines when a node shows an expansion indicator.
	/// </summary>
	public enum ShowExpansionIndicator
	{
		/// <summary>Use the setting of the next level of resolution (CheckOnDisplay).</summary>
		Default,
		/// <summary>The indicator is always shown.</summary>
		Always,
		/// <summary>The indicator is shown when the node has visible child nodes.</summary>
		CheckOnDisplay,
		/// <summary>The indicator is shown until the node is expanded and found to have no child nodes.</summary>
		CheckOnExpand,
		/// <summary>The indicator is never shown.</summary>
		Never
	}
}
