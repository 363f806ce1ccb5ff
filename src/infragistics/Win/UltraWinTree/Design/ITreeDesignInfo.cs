namespace Infragistics.Win.UltraWinTree.Design
{
	/// <summary>
	/// Marks the tree for its design-time support. The library's files call no member of it.
	/// </summary>
	public interface ITreeDesignInfo
	{
	}
}
