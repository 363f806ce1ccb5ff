namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines the style of the lines that connect the nodes.
	/// </summary>
	public enum NodeConnectorStyle
	{
		None,
		Dotted,
		Dashed,
		Solid
	}
}
