using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments of the BeforeCheck event: the node, the state it is about to take (which a handler
	/// may change) and Cancel.
	/// </summary>
	public class BeforeCheckEventArgs : CancelableNodeEventArgs
	{
		#region Constructor

		/// <summary>
		/// Creates the arguments for the specified node.
		/// </summary>
		public BeforeCheckEventArgs( UltraTreeNode node ) : base( node )
		{
		}

		#endregion Constructor

		#region NewValue

		/// <summary>
		/// The check state the node is about to take.
		/// </summary>
		public CheckState NewValue
		{
			get { return this.newValue; }
			set { this.newValue = value; }
		}

		#endregion NewValue

		#region Private Variables

		private CheckState newValue;

		#endregion Private Variables
	}
}
