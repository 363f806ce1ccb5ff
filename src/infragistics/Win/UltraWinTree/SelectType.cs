namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines how nodes can be selected.
	/// </summary>
	public enum SelectType
	{
		Default,
		None,
		Single,
		SingleAutoDrag,
		Extended,
		ExtendedAutoDrag
	}
}
