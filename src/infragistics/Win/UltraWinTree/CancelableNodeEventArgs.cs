using System.ComponentModel;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments of the cancelable events that concern one node (e.g. BeforeExpand, BeforeCollapse).
	/// </summary>
	public class CancelableNodeEventArgs : CancelEventArgs
	{
		#region Constructor

		/// <summary>
		/// Creates the arguments for the specified node.
		/// </summary>
		public CancelableNodeEventArgs( UltraTreeNode node )
		{
			this.node = node;
		}

		#endregion Constructor

		#region TreeNode

		/// <summary>
		/// The node the event concerns.
		/// </summary>
		public UltraTreeNode TreeNode
		{
			get { return this.node; }
		}

		#endregion TreeNode

		#region Private Variables

		private UltraTreeNode node;

		#endregion Private Variables
	}
}
