namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Handles the AfterCheckSynchronizationComplete event.
	/// </summary>
	public delegate void AfterCheckSynchronizationCompleteEventHandler( object sender, AfterCheckSynchronizationCompleteEventArgs e );
}
