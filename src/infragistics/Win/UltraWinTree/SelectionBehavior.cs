namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines whether nodes of different nodes collections can be selected together.
	/// </summary>
	public enum SelectionBehavior
	{
		/// <summary>Only nodes of one nodes collection can be selected together.</summary>
		Default,
		/// <summary>Nodes of different nodes collections can be selected together.</summary>
		AcrossCollections
	}
}
