namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines which scroll bars the tree shows.
	/// </summary>
	public enum Scrollbar
	{
		Default,
		Show,
		Hide,
		ShowIfNeeded,
		ShowVertical,
		ShowVerticalIfNeeded
	}
}
