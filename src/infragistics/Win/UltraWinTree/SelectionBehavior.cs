namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines whether nodes of different nodes collections can be selected together.
	/// </summary>
	public enum SelectionBehavior
	{
		Default,
		AcrossCollections
	}
}
