namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Handles the events that concern one node (e.g. AfterExpand, AfterCheck).
	/// </summary>
	public delegate void NodeEventHandler( object sender, NodeEventArgs e );
}
