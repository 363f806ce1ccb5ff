namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Handles the cancelable events that concern one node (e.g. BeforeExpand).
	/// </summary>
	public delegate void CancelableNodeEventHandler( object sender, CancelableNodeEventArgs e );
}
