namespace Infragistics.Win.UltraWinTree
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinTree;
    using Infragistics.Shared;

	/// <summary>
	/// A collection class that manages the currently selected nodes. Can be used to programmatically examine or change the selection.
	/// </summary>
    public class SelectedNodesCollection : SubObjectsCollectionBase, ICloneable
	{
        #region IComparer Classes

		// Compares nodes by their position in the tree, sorting ancestors before
		// their descendants.
		// 
		private class NodesByIndexComparer : IComparer
		{
			#region Compare
			
			/// <summary>
			/// Reference-equal nodes compare as 0, and a null sorts before any node. The ancestor
			/// test runs first because an index alone only orders nodes within one collection.
			/// </summary>
			int IComparer.Compare( object x, object y )
			{
				UltraTreeNode node1 = x as UltraTreeNode;
				UltraTreeNode node2 = y as UltraTreeNode;

				if ( node1 == node2 )
					return 0;

				if ( node1 == null )
					return -1;

				if ( node2 == null )
					return 1;

				int? c = CompareByAncestor( node1, node2 );
				if ( null != c )
					return c.Value;

				return CompareByIndex( node1, node2 );
			}

			#endregion // Compare

			#region CompareByIndex
	
			/// <summary>
			/// Never returns 0. Equal indexes give 1, so for two distinct nodes the result then
			/// depends only on which one is passed first.
			/// </summary>
			private static int CompareByIndex( UltraTreeNode node1, UltraTreeNode node2 )
			{
				int i = node1.Index;
				int j = node2.Index;

				// it is OK for left and right to be the same because we don't eliminate duplicates
				// before we this method.
				//
				if ( i < j )
					return -1;

				return 1;
			}

			#endregion // CompareByIndex

			#region CompareByAncestor

			/// <summary>
			/// Returns null only when both nodes share a parent collection, which tells Compare to
			/// use a plain index comparison. Otherwise the result is decided here.
			/// </summary>
			private int? CompareByAncestor( UltraTreeNode x, UltraTreeNode y )
			{
				// Get the levels of both nodes so the deeper node can be walked up to the
				// level of the other node.
				//
				int levelX = null != x ? x.Level : 0;
				int levelY = null != y ? y.Level : 0;

                // Return unknown if the nodes belong to the same TreeNodeCollection.
                if ( x.ParentNodesCollection == y.ParentNodesCollection )
                    return null;

				// The deeper node climbs to the other node's level, and meeting the other node on
				// the way means it is a descendant. E.g. x at level 3 and y at level 1: x climbs
				// twice, and if it reaches y the result is 1, so y sorts first.
				if ( levelX > levelY )
				{
					// x is the deeper node. Walk up its ancestors and if y is one of them,
					// return 1 to sort ancestors before descendants.
					// 
					// Note that this loop will modify x and the change is permanent.
					//
					while ( levelX > levelY )
					{
						x = x.Parent;
						levelX--;
						if ( x == y )
							return 1;
					}
				}
				else if ( levelY > levelX )
				{
					// y is the deeper node. Walk up its ancestors and if x is one of them,
					// return -1 to sort ancestors before descendants.
					// 
					// Note that this loop will modify y and the change is permanent.
					//
					while ( levelY > levelX )
					{
						y = y.Parent;
						levelY--;
						if ( y == x )
							return -1;
					}
				}

                // Both nodes are now at the same level, so they climb in step until they share a
                // parent collection, and those ancestors are compared by index. E.g. x under A at
                // index 0 and y under B at index 2, with A and B siblings: A and B are compared,
                // so x sorts before y.
                while (null != x && null != y)
                {
                    // If x and y have a common parent collection, then the node indexes
                    // can be used to compare them.
                    //
                    if ( x.ParentNodesCollection == y.ParentNodesCollection )
                        break;

                    x = x.Parent;
                    y = y.Parent;
                }

				// When sorting by indexes, don't sort the child nodes before their parents, in other
				// words always sort the parent nodes before their descendants.
				//
				return CompareByIndex( x, y );
			}

			#endregion	// CompareByAncestor

		}

		#endregion // IComparer Classes
        /// <summary>
        /// Constructor.
        /// </summary>
        internal SelectedNodesCollection( UltraTree control )
        {
            this.control = control;
        }

        /// <summary>
        /// Our constructor
        /// </summary>
        public SelectedNodesCollection() { }

        // Constructor that takes in the cloned parameter set to true.
        // 
        internal SelectedNodesCollection(bool cloned)
        {
            // Marks an instance built as a selection snapshot. Clear on such an instance throws
            // NotSupportedException.
            this.cloned = cloned;
        }

        #region Accessor properties

		#region InitialCapacity

		/// <summary>
		/// Returns the initial capacity of the collection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int InitialCapacity
		{
			get
			{
				return 50;
			}
		}

		#endregion // InitialCapacity

        #region IsReadOnly

        /// <summary>
        /// Always true.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return true;
            } 
        }

        #endregion // IsReadOnly

        #region NodeCollectionKeyMap
        /// <summary>
        /// Mirrors the list so that Contains is a hash lookup. Every path that changes the list
        /// must change this set too, or Contains and the list disagree. The set is created on first
        /// use.
        /// </summary>
        internal HashSet<UltraTreeNode> NodeCollectionKeyMap
        {
            get
            {
                if (this.nodeCollectionKeyMap == null)
                {
                    this.nodeCollectionKeyMap = new HashSet<UltraTreeNode>();
                }

                return this.nodeCollectionKeyMap;
            }
        }
        #endregion //NodeCollectionKeyMap

        #endregion // Accessor properties

        #region Methods

		#region InternalAdd

		/// <summary>
		/// Adding a node that is already present changes nothing and returns its current index.
		/// </summary>
		internal int InternalAdd( UltraTreeNode selectedNode )
		{
            // ----------------------------------------------------------------------------------
            if (this.Contains(selectedNode))
            {
                this.AddToNodeCollectionKeyMap(selectedNode);

                return this.IndexOf(selectedNode);
            }
			// ----------------------------------------------------------------------------------

            this.AddToNodeCollectionKeyMap(selectedNode);

            return this.List.Add(selectedNode);
		}

		#endregion // InternalAdd

		#region InternalAddRange

		/// <summary>
		/// Unlike InternalAdd, this does no duplicate check, and the set ignores repeats, so
		/// callers pass nodes not yet in the collection. Each element must be an UltraTreeNode or
		/// the cast throws.
		/// </summary>
		internal void InternalAddRange( object[] nodes )
		{
			this.List.AddRange( nodes );

            foreach (object node in nodes)
                this.NodeCollectionKeyMap.Add((UltraTreeNode)node);
		}

		#endregion // InternalAddRange

		#region Remove

		internal void Remove( UltraTreeNode selectedNode )
		{
			base.InternalRemove( selectedNode );

            this.RemoveFromNodeCollectionKeyMap(selectedNode);
		}

		#endregion // Remove

		#region InternalInsert

		/// <summary>
		/// A node already present is ignored, so the index is not honored for it.
		/// </summary>
		internal void InternalInsert( int index, UltraTreeNode selectedNode )
		{
			if ( this.Contains( selectedNode ) )
				return;

			base.InternalInsert( index, selectedNode );

            this.AddToNodeCollectionKeyMap(selectedNode);
		}

		#endregion // InternalInsert

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator that can be used to iterate through the selected nodes collection
		/// </summary>
		public NodeEnumerator GetEnumerator()
		{
			return new NodeEnumerator(this);
		}

		#endregion // GetEnumerator

		#region Item [ int ]

		/// <summary>
		/// Returns an UltraTreeNode at the specified index.
		/// </summary>
		public UltraTreeNode this[int index] { get { return (UltraTreeNode)this.GetItem( index ); } }

		#endregion

		// A cloned instance of SelectedNodesCollection can't be cleared.
		// 
        #region Clear
        /// <summary>
        /// Resets the collection back to empty.
        /// </summary>
        public void Clear()
        {
            // An empty collection returns before the cloned check, so clearing an empty clone
            // doesn't throw.
            if (this.Count < 1)
                return;

            if (cloned)
                throw new System.NotSupportedException(Shared.SR.GetString("LE_V3_Exception_42"));

            // Only the key map is emptied here. The list keeps its nodes until the control applies
            // the new, empty selection.
            foreach (UltraTreeNode node in this)
            {
                this.RemoveFromNodeCollectionKeyMap(node);
            }

            // Still readable after the loop, since the list itself was not touched.
            UltraTreeNode lastSelectedNode = this[0];

            if (lastSelectedNode.Control != null)
            {
                SelectedNodesCollection newSelectedNodes = new SelectedNodesCollection(true);
                lastSelectedNode.Control.SelectNewSelection(newSelectedNodes);
            }
        }

		#endregion // Clear

        // Fast/lightweight version of SortByPosition
        internal void InternalSortByPosition()
        {
            // Fewer than two nodes need no sorting, and when the first node has no control the
            // order is left as is.
            if (this.Count < 2)
                return;

            UltraTree tree = this[0].Control;
            if (tree == null)
                return;

            // ArrayList.Sort is not stable.
            List.Sort(new NodesByIndexComparer());
        }

		#region SortByPosition

		/// <summary>
		/// Sorts the nodes in the selection by the nodes' position in the displayed UI
		/// </summary>
		/// <remarks>
		/// <para class="body">The nodes in this collection maintain the order the are selected by the user, however if a node is selected asynchronously (which can be done by calling <see cref="UltraTreeNode.Select()"/>) it will be appended to the end of the collection. This method allows for the collection to be sorted by each node's position in the UI.</para>
		/// </remarks>
		public void SortByPosition()
		{
            this.InternalSortByPosition();
		}

		#endregion SortByPosition

        #region CopyTo

        /// <summary>
        /// Copies the elements of the tree nodes collection to an array, starting at a particular array index.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from collection. The Array must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in array at which copying begins. </param>
        /// <exception cref="ArgumentNullException">array is a null reference (Nothing in Visual Basic).</exception>
        /// <exception cref="ArgumentOutOfRangeException">index is less than zero. </exception>
        /// <exception cref="ArgumentException">
        ///     <para><paramref name="index"/> is equal to or greater than the length of array.</para>
        ///	    <para>-or-</para>
        ///	    <para>The number of elements in the source collection is greater than the available space from index to the end of the destination array.</para>
        /// </exception>
        public void CopyTo(UltraTreeNode[] array, int index)
        {
            base.CopyTo(array, index);
        } 

        #endregion // CopyTo

        #region CloneContents

        /// <summary>
        /// Replaces rather than merges: both the list and the key map are emptied first, then
        /// filled in the source's order.
        /// </summary>
        internal void CloneContents(SelectedNodesCollection source)
		{
			this.List.Clear();
            this.NodeCollectionKeyMap.Clear();

			if (source.Count > 0)
			{
                foreach (UltraTreeNode node in source.List)
                {
                    this.NodeCollectionKeyMap.Add(node);
                }

                this.List.AddRange(source.List);
			}
		}
		#endregion	// CloneContents

        #region AddNodes
        // Helper method to clone the selected nodes collection.
        //
        internal void AddNodes(ArrayList nodeArray) 
		{
			if (nodeArray.Count > 0)
			{
				this.List.AddRange(nodeArray);

                foreach (object node in nodeArray)
                    this.NodeCollectionKeyMap.Add((UltraTreeNode)node);
			}
		}
		#endregion	// AddNodes

		#region CutToClipboard

		internal bool CutToClipboard()
		{
			if (!this.CopyToClipboard())
				return false;

			// CopyToClipboard returned true, so at least one node exists.
			UltraTree tree = this[0].Control;

			if (null == tree)
				return false;

            if ( tree.CanSelectAcrossCollections )
                return CutToClipboardAcrossCollections( tree );

			bool						refreshRequired = false;
			// Without cross-collection selection, all selected nodes are taken to share the first
			// node's collection.
			TreeNodesCollection			nodes			= this[0].ParentNodesCollection;

			if ( null == nodes )
				return false;

			// The next active node is chosen before any removal, while the current active node is
			// still in the tree.
			UltraTreeNode newActiveNode = tree.GetNewActiveNodeAfterDeletion(tree.ActiveNode);

			if (tree.HideSelection)
				tree.Invalidate();

			foreach(UltraTreeNode node in this)
			{
				nodes.Remove( node );
				tree.SelectedNodes.Remove( node );
			}

			// Activate the node that was chosen before the deletion and bring it
			// into view.
			//
			if ( newActiveNode != null )
			{
				tree.ActiveNode = newActiveNode;

				// The setter can refuse the node, so it is brought into view only when it actually
				// became active.
				if ( newActiveNode == tree.ActiveNode )
					newActiveNode.BringIntoView( );
			}

			tree.UIElement.DirtyChildElements();

			return true;
		}

        #endregion // CutToClipboard

        #region CutToClipboardAcrossCollections

        private bool CutToClipboardAcrossCollections( UltraTree tree )
        {
            UltraTreeNode newActiveNode = tree.GetNewActiveNodeAfterDeletion(tree.ActiveNode);

			if (tree.HideSelection)
				tree.Invalidate();

            int count = this.Count;
            // Every node being cut is recorded first, so each node can check whether one of its
            // ancestors is also being cut. Hashtable.Add throws on a node listed twice.
            Hashtable deletedNodes = new Hashtable(count);
            int i;
            for (i = 0; i < count; i++)
            {
                UltraTreeNode node = this[i];
                deletedNodes.Add(node, node);
            }

            SelectedNodesCollection currSelectedNodes = tree.SelectedNodes;
            for (i = 0; i < count; i++)
            {
                UltraTreeNode node = this[i];

                TreeNodesCollection nodes = null != node ? node.ParentNodesCollection : null;
				// A node without a parent collection stops the cut with false, and nodes handled
				// before it stay removed.
				if (null == nodes)
					return false;
                
                bool alreadyDeletedUpTheTree = false;
                // A node under an ancestor that is also cut stays in its own collection and is
                // only dropped from the selection.
                for (UltraTreeNode parent = node.Parent; null != parent; parent = parent.Parent)
                {
                    if (deletedNodes.ContainsKey(parent))
                    {
                        alreadyDeletedUpTheTree = true;
                        break;
                    }
                }
                
                if (!alreadyDeletedUpTheTree)
                    nodes.Remove(node);
                
				currSelectedNodes.Remove( node );
            }

            if (newActiveNode != null)
            {
                tree.ActiveNode = newActiveNode;

                if (newActiveNode == tree.ActiveNode)
                    newActiveNode.BringIntoView();
            }

            tree.UIElement.DirtyChildElements();

            return true;
        }

        #endregion // CutToClipboardAcrossCollections
		
		#region CopyToClipboard

		internal bool CopyToClipboard()
		{
			if (this.Count < 1)
				return false;

			// Copy the nodes into a new nodes collection that is placed on the clipboard.
			//
			TreeNodesCollection nodes = new TreeNodesCollection( this.Count );
			nodes.AddRangeInternal( this );

			// Also copy the tag so it doesn't get lost.
			//
			if ( this.ShouldSerializeTag( ) )
				nodes.Tag = this.Tag;

			// Passing true keeps the data on the clipboard after the application exits.
			System.Windows.Forms.Clipboard.SetDataObject(new System.Windows.Forms.DataObject(nodes), true);
			
			return true;
		}
		#endregion	// CopyToClipboard

		#region Clone
		
		/// <summary>
		/// <para class="body">Creates a copy of this collection that contains the same nodes.</para>
		/// </summary>
		public virtual object Clone()
		{
			// A user may call Clone on the SelectedNodesCollection instance without ever querying
			// it off the UltraTree. Since SelectedNodesCollection will be used as a selectionStrategy
			// parameter to Select method of UltraTreeNode, we need an instance of
			// SelectedNodesCollection none the less.
			//
			SelectedNodesCollection sdc = new SelectedNodesCollection( true );
			// The copy is flagged as cloned, so Clear on it throws. The Tag is copied only when it
			// would be serialized.
			sdc.CloneContents( this );

			if( this.ShouldSerializeTag( ) )
				sdc.Tag = this.Tag;
			
			return sdc;
		}
		#endregion	// Clone

        #region InternalClearList
        internal void InternalClearList()
        {
            this.List.Clear();
        }
        #endregion //InternalClearList

        #region AddRange
        /// <summary>
        /// Selects the specified nodes.
        /// </summary>
        /// <param name="nodes">Collection of nodes to select.</param>
        /// <param name="clearExistingSelection">If true, unselects previously selected nodes. Otherwise this new nodes are appended to the already selected nodes.</param>
        /// <remarks>
        /// <para class="body">
        /// Selects the nodes specified by adding them to the selection. Nodes that can't be selected will be ignored.
        /// </para>
        /// <para class="body">
        /// Since the nodes are added to the selection, previously selected nodes will remain selected. If you want to clear the previous selection at the same time then pass in true for the <i>clearExistingSelection</i> parameter.
        /// </para>
        /// </remarks>
        public void AddRange( List<UltraTreeNode> nodes, bool clearExistingSelection ) 
        {
            if ( null == nodes )
                throw new ArgumentNullException( "nodes" );

            AddRange( nodes.ToArray( ), clearExistingSelection );
        }
        
        /// <summary>
        /// Selects the specified nodes.
        /// </summary>
        /// <param name="nodes">Array of nodes to select.</param>
		/// <param name="clearExistingSelection">If true, unselects previously selected nodes. Otherwise this new nodes are appended to the already selected nodes.</param>
        /// <remarks>
        /// <para class="body">
        /// Selects the nodes specified by adding them to the selection. Nodes that can't be selected will be ignored.
        /// </para>
        /// <para class="body">
        /// Since the nodes are added to the selection, previously selected nodes will remain selected. If you want to clear the previous selection at the same time then pass in true for the <i>clearExistingSelection</i> parameter.
        /// </para>
        /// </remarks>
		public void AddRange( UltraTreeNode[] nodes, bool clearExistingSelection ) 
		{
            // Only an instance created with a control can select. One built with the public or the
            // cloning constructor always throws here.
            if (null == this.control)
                throw new Exception(Shared.SR.GetString("LE_SelectedNodes_AddRange_NotSupported"));

            if ( null == nodes )
				throw new ArgumentNullException( "nodes" );

            // the nodes that are not taken are struck out of a copy, not of the caller's array
            nodes = (UltraTreeNode[])nodes.Clone( );

            int count = nodes.Length;
            int initialSelCount = this.Count;
            // Sized for the case where every existing and every new node is kept.
            Dictionary<UltraTreeNode, object> selectedNodes = new Dictionary<UltraTreeNode, object>( initialSelCount + count );
            int i;
            
            // The existing selection is seeded here so that nodes already selected count as
            // duplicates and are dropped.
            if ( !clearExistingSelection )
            {
                for ( i = 0; i < initialSelCount; i++ )
                    selectedNodes.Add(this[i], null);
            }

			bool canSelectAcrossCollections = control.CanSelectAcrossCollections;
			// When a selection can't span collections, every new node must come from one
			// collection. If the selection is kept, that is the collection of the current first
			// selected node; otherwise it is the collection of the first new node. E.g. keeping a
			// selection in collection A drops any new node from collection B.
			TreeNodesCollection nodesCollection = !canSelectAcrossCollections ?
				( this.Count > 0 && !clearExistingSelection ? this[0].ParentNodesCollection : ( nodes.Length > 0 && null != nodes[0] ? nodes[0].ParentNodesCollection : null ) ) : null;

            for ( i = 0; i < count; i++ )
            {
                UltraTreeNode node = nodes[i];

                // Validation throws before newSelection is built, so a null or foreign node leaves
                // the selection unchanged.
                if ( null == node )
                    throw new Exception(Shared.SR.GetString("LE_SelectedNodes_AddRange_ArrayHasNullMember"));

                if ( node.Control != control )
                    throw new Exception(Shared.SR.GetString("LE_SelectedNodes_AddRange_DifferentControl"));

                // Rejected nodes are nulled in the copy, so the second pass skips them while the
                // rest keep their order.
                if ( selectedNodes.ContainsKey( node ) || 
					 ( null != nodesCollection && node.ParentNodesCollection != nodesCollection ) || 
					 !node.CanBeSelectedInAddRange )
                {
                    nodes[i] = null;
                    continue;
                }

                selectedNodes.Add(nodes[i], null);
            }

            SelectedNodesCollection newSelection = new SelectedNodesCollection(true);

            // The new selection lists the kept nodes first, then the accepted new nodes in array
            // order.
            if ( !clearExistingSelection )
            {
				for (int x = 0; x < initialSelCount; x++)
				{
					UltraTreeNode node = this[x];
                        newSelection.InternalAdd(node);
                }
            }

            for ( i = 0; i < count; i++ )
            {
                UltraTreeNode selectedNodesItem = nodes[i];

                if ( null != selectedNodesItem )
                    newSelection.InternalAdd(selectedNodesItem);
            }
            
            // The whole selection goes to the control in one call rather than node by node.
            control.SelectNewSelection( newSelection, true );
        }
        #endregion // AddRange

        #region Contains

        /// <summary>
        /// Determines whether the specified node is found in the collection.
        /// </summary>
        /// <param name="item">UltraTreeNode whos presence in the collection is being tested.</param>
        /// <returns>True if the specified node is found in the collection, otherwise false.</returns>
        public bool Contains(UltraTreeNode item)
        {
            // The selected nodes are kept in a HashSet for a fast lookup.
            return NodeCollectionKeyMap.Contains(item);
        }

        #endregion // Contains

        #region NodeCollectionKeyMap Methods

        /// <summary>
        /// Adds the item to the key map
        /// </summary>
        /// <param name="node">The <see cref="UltraTreeNode"/> to add.</param>
        private void AddToNodeCollectionKeyMap(UltraTreeNode node)
        {
            this.NodeCollectionKeyMap.Add(node);
        }

        /// <summary>
        /// Removes the item from the key map.
        /// </summary>
        /// <param name="node">THe <see cref="UltraTreeNode"/> to remove.</param>
        private void RemoveFromNodeCollectionKeyMap(UltraTreeNode node)
        {
            if (this.NodeCollectionKeyMap.Contains(node))
                this.NodeCollectionKeyMap.Remove(node);
        }
        #endregion //NodeCollectionKeyMap Methods

		#endregion // Methods

		#region Data

		private bool			cloned = false;

        private HashSet<UltraTreeNode> nodeCollectionKeyMap;
        private UltraTree control;

		#endregion // Data

	}
}
