#region Using directives
using System;
using System.Collections;
using Infragistics.Shared;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Enumerates the nodes of a <see cref="TreeNodesCollection"/> or a <see cref="SelectedNodesCollection"/>.
	/// </summary>
	public class NodeEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructors

		/// <summary>
		/// Creates an enumerator over the selected nodes.
		/// </summary>
		public NodeEnumerator( SelectedNodesCollection nodes ) : base( nodes )
		{
		}

		/// <summary>
		/// Creates an enumerator over a nodes collection.
		/// </summary>
		public NodeEnumerator( TreeNodesCollection nodes ) : base( nodes )
		{
		}

		#endregion Constructors

		#region Current

		/// <summary>
		/// Returns the current node.
		/// </summary>
		public UltraTreeNode Current
		{
			get { return (UltraTreeNode)( (IEnumerator)this ).Current; }
		}

		#endregion Current
	}
}
