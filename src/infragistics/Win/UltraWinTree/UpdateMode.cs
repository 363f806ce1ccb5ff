namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines when changes to bound cells are committed to the data source.
	/// </summary>
	public enum UpdateMode
	{
		OnActiveNodeChange,
		OnActiveNodeChangeOrLostFocus,
		OnUpdate
	}
}
