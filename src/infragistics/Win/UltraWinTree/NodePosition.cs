namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Identifies a node relative to another node among its siblings.
	/// </summary>
	public enum NodePosition
	{
		First,
		Last,
		Next,
		Previous
	}
}
