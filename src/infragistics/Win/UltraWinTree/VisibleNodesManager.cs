#region Using directives
using System;
using System.Collections;
using System.Collections.Generic;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	internal class VisibleNodesManager
	{
		#region Constructor

		internal VisibleNodesManager( UltraTree tree )
		{
			this.tree = tree;
		}

		#endregion Constructor

		#region Properties

		#region IsDirty

		// true when the list must be rebuilt from the tree's nodes before it is used
		internal bool IsDirty
		{
			get { return this.isDirty; }
			set
			{
				this.isDirty = value;

				if ( value )
				{
					this.indexMap = null;
					this.isScrollSizeDirty = true;
				}
			}
		}

		#endregion IsDirty

		#region IsScrollSizeDirty

		// true when the number of visible nodes changed since the scrollbars were last sized
		internal bool IsScrollSizeDirty
		{
			get { return this.isScrollSizeDirty; }
			set { this.isScrollSizeDirty = value; }
		}

		#endregion IsScrollSizeDirty

		#region VisibleNodes

		internal ArrayList VisibleNodes
		{
			get
			{
				if ( this.isDirty )
					this.Reinitialize( );

				return this.visibleNodes;
			}
		}

		#endregion VisibleNodes

		#endregion Properties

		#region Methods

		#region Reinitialize

		internal void Reinitialize( )
		{
			this.visibleNodes.Clear( );

			if ( null != this.tree.Nodes )
				AddVisibleNodes( this.visibleNodes, this.tree.Nodes );

			this.indexMap = null;
			this.isDirty = false;
			this.isScrollSizeDirty = true;
		}

		private static void AddVisibleNodes( ArrayList list, TreeNodesCollection nodes )
		{
			nodes.ApplySort( );
			for ( int i = 0; i < nodes.Count; i++ )
			{
				UltraTreeNode node = nodes.GetNodeWithoutVerification( i );

				if ( !node.Visible )
					continue;

				list.Add( node );

				if ( node.Expanded && node.HasNodes )
					AddVisibleNodes( list, node.Nodes );
			}
		}

		#endregion Reinitialize

		#region MarkDirty

		internal void MarkDirty( bool visibleNodes, bool scrollSize )
		{
			if ( visibleNodes )
				this.IsDirty = true;

			if ( scrollSize )
				this.isScrollSizeDirty = true;
		}

		#endregion MarkDirty

		#region GetVisibleIndex

		internal int GetVisibleIndex( UltraTreeNode node )
		{
			ArrayList list = this.VisibleNodes;

			if ( null == this.indexMap )
			{
				this.indexMap = new Dictionary<UltraTreeNode, int>( list.Count );

				for ( int i = 0; i < list.Count; i++ )
					this.indexMap[ (UltraTreeNode)list[ i ] ] = i;
			}

			int index;

			return null != node && this.indexMap.TryGetValue( node, out index ) ? index : -1;
		}

		#endregion GetVisibleIndex

		#region ProcessExpandedStateChanged

		// updates the list in place after the node was expanded or collapsed
		internal void ProcessExpandedStateChanged( UltraTreeNode node, bool expanded )
		{
			// the rows on screen change with the list
			if ( null != this.tree )
				this.tree.DirtyTreeElement( );

			if ( this.isDirty )
				return;

			int index = this.GetVisibleIndex( node );

			// a node that is not displayed changes nothing in the list
			if ( index < 0 )
				return;

			// take out what is displayed under the node, then put back what is displayed now
			this.RemoveDescendants( node, index );

			if ( expanded && node.HasNodes )
			{
				ArrayList descendants = new ArrayList( );
				AddVisibleNodes( descendants, node.Nodes );
				this.visibleNodes.InsertRange( index + 1, descendants );
			}

			this.indexMap = null;
			this.isScrollSizeDirty = true;
		}

		private void RemoveDescendants( UltraTreeNode node, int index )
		{
			int end = index + 1;

			while ( end < this.visibleNodes.Count && node.IsAncestorOf( (UltraTreeNode)this.visibleNodes[ end ] ) )
				end++;

			if ( end > index + 1 )
				this.visibleNodes.RemoveRange( index + 1, end - index - 1 );
		}

		#endregion ProcessExpandedStateChanged

		#region ProcessVisibleStateChanged

		// updates the list in place after the node's Visible changed; returns false when the
		// list must be rebuilt instead. A hidden node's descendants go at once; the node itself stays
		// until the list is rebuilt on its change notice, so that the new active node is still picked
		// from its neighbours
		internal bool ProcessVisibleStateChanged( UltraTreeNode node, bool visible )
		{
			if ( this.isDirty || visible )
				return false;

			int index = this.GetVisibleIndex( node );

			if ( index >= 0 )
			{
				this.RemoveDescendants( node, index );
				this.indexMap = null;
				this.isScrollSizeDirty = true;
			}

			return true;
		}

		#endregion ProcessVisibleStateChanged

		#region Remove

		internal void Remove( UltraTreeNode node )
		{
			// the list is rebuilt when next read, so that until then the node still navigates to its
			// neighbours (the new active node is picked from them)
			this.IsDirty = true;
		}

		#endregion Remove

		#region VerifyTopNode

		// a top node taken out of the tree is followed by the node now at its former visible index; any other
		// top node that is no longer displayed moves to its nearest displayed ancestor when TopNode is read
		internal void VerifyTopNode( int topNodeVisibleIndex )
		{
			ArrayList list = this.VisibleNodes;
			UltraTreeNode topNode = this.tree.topNode;

			if ( null != topNode && topNode.Control != this.tree && topNodeVisibleIndex >= 0 && list.Count > 0 )
				this.tree.TopNode = (UltraTreeNode)list[ Math.Min( topNodeVisibleIndex, list.Count - 1 ) ];
			else
				topNode = this.tree.TopNode;
		}

		#endregion VerifyTopNode

		#endregion Methods

		#region Private Variables

		private UltraTree tree;
		private ArrayList visibleNodes = new ArrayList( );
		private Dictionary<UltraTreeNode, int> indexMap;
		private bool isDirty = true;
		private bool isScrollSizeDirty = true;

		#endregion Private Variables
	}
}

