namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The cached result of whether a node can be selected.
	/// </summary>
	public enum CanBeSelectedType
	{
		/// <summary>Not determined yet.</summary>
		NotCached,
		/// <summary>The node cannot be selected.</summary>
		No,
		/// <summary>The node can be selected on its own.</summary>
		Single,
		/// <summary>The node can be selected together with other nodes.</summary>
		Extended
	}
}
