namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines the style of the lines that connect the nodes.
	/// </summary>
	public enum NodeConnectorStyle
	{
		/// <summary>No connector lines.</summary>
		None,
		/// <summary>Dotted lines.</summary>
		Dotted,
		/// <summary>Dashed lines.</summary>
		Dashed,
		/// <summary>Solid lines.</summary>
		Solid
	}
}
