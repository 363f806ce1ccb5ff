namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Handles the BeforeCheck event.
	/// </summary>
	public delegate void BeforeCheckEventHandler( object sender, BeforeCheckEventArgs e );
}
