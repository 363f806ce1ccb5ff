using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Event arguments of the AfterCheckSynchronizationComplete event: every node whose check state changed
	/// while synchronized check boxes were brought in line.
	/// </summary>
	public class AfterCheckSynchronizationCompleteEventArgs : EventArgs
	{
		#region Constructor

		/// <summary>
		/// Creates the arguments for the specified set of changed nodes.
		/// </summary>
		public AfterCheckSynchronizationCompleteEventArgs( HashSet<UltraTreeNode> affectedNodes )
		{
			this.affectedNodes = null != affectedNodes ? new List<UltraTreeNode>( affectedNodes ) : new List<UltraTreeNode>( );
		}

		#endregion Constructor

		#region AffectedNodes

		/// <summary>
		/// The nodes whose check state changed.
		/// </summary>
		public IList<UltraTreeNode> AffectedNodes
		{
			get { return this.affectedNodes.AsReadOnly( ); }
		}

		#endregion AffectedNodes

		#region Private Variables

		private List<UltraTreeNode> affectedNodes;

		#endregion Private Variables
	}
}
