namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines the overall look of the tree.
	/// </summary>
	public enum UltraTreeDisplayStyle
	{
		/// <summary>Use the default display style (Standard).</summary>
		Default,
		/// <summary>The standard look.</summary>
		Standard,
		/// <summary>The look of the Windows Vista tree view.</summary>
		WindowsVista
	}
}
