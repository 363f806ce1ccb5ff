using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments of the events that concern one node (e.g. AfterExpand, AfterCheck).
	/// </summary>
	public class NodeEventArgs : EventArgs
	{
		#region Constructor

		/// <summary>
		/// Creates the arguments for the specified node.
		/// </summary>
		public NodeEventArgs( UltraTreeNode node )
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
