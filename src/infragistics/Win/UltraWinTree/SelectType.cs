namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines how nodes can be selected.
	/// </summary>
	public enum SelectType
	{
		/// <summary>Use the setting of the next level of resolution.</summary>
		Default,
		/// <summary>Nodes cannot be selected.</summary>
		None,
		/// <summary>One node at a time can be selected.</summary>
		Single,
		/// <summary>One node at a time can be selected; dragging starts a drag operation.</summary>
		SingleAutoDrag,
		/// <summary>Several nodes can be selected.</summary>
		Extended,
		/// <summary>Several nodes can be selected; dragging starts a drag operation.</summary>
		ExtendedAutoDrag
	}
}
