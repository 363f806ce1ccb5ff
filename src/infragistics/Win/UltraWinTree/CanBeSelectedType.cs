namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The cached result of whether a node can be selected.
	/// </summary>
	public enum CanBeSelectedType
	{
		NotCached,
		No,
		Single,
		Extended
	}
}
