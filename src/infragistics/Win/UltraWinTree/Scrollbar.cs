namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines which scroll bars the tree shows.
	/// </summary>
	public enum Scrollbar
	{
		/// <summary>Use the default setting, which depends on the display and view styles.</summary>
		Default,
		/// <summary>Both scroll bars are always shown.</summary>
		Show,
		/// <summary>No scroll bars are shown.</summary>
		Hide,
		/// <summary>Each scroll bar is shown when the content does not fit.</summary>
		ShowIfNeeded,
		/// <summary>Only the vertical scroll bar is shown, always.</summary>
		ShowVertical,
		/// <summary>Only the vertical scroll bar is shown, when the nodes do not fit.</summary>
		ShowVerticalIfNeeded
	}
}
