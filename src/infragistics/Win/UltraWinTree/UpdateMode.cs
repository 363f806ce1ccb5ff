namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines when changes to bound cells are committed to the data source.
	/// </summary>
	public enum UpdateMode
	{
		/// <summary>When another node is activated.</summary>
		OnActiveNodeChange,
		/// <summary>When another node is activated or the tree loses focus.</summary>
		OnActiveNodeChangeOrLostFocus,
		/// <summary>Only when the update is requested in code.</summary>
		OnUpdate
	}
}
