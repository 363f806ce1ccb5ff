namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments of the cancelable events that concern one node (e.g. BeforeExpand, BeforeCollapse).
	/// </summary>
	public class CancelableNodeEventArgs : NodeEventArgs
	{
		#region Constructor

		/// <summary>
		/// Creates the arguments for the specified node.
		/// </summary>
		public CancelableNodeEventArgs( UltraTreeNode node ) : base( node )
		{
		}

		#endregion Constructor

		#region Cancel

		/// <summary>
		/// Set to true to cancel what the event announces.
		/// </summary>
		public bool Cancel
		{
			get { return this.cancel; }
			set { this.cancel = value; }
		}

		#endregion Cancel

		#region Private Variables

		private bool cancel;

		#endregion Private Variables
	}
}
