namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines the overall look of the tree.
	/// </summary>
	public enum UltraTreeDisplayStyle
	{
		Default,
		Standard,
		WindowsVista
	}
}
