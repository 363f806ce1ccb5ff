#region Using directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UIAutomation.Stubs;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A collection of <see cref="UltraTreeNode"/> objects: the root nodes of an <see cref="UltraTree"/> or the child nodes of a node.
	/// </summary>
	[Serializable]
	public class TreeNodesCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		#region Constructors

		internal TreeNodesCollection( int initialCapacity )
		{
			this.List.Capacity = Math.Max( initialCapacity, this.List.Count );
		}

		internal TreeNodesCollection( UltraTree control )
		{
			this.control = control;
		}

		internal TreeNodesCollection( UltraTreeNode parentNode )
		{
			this.parentNode = parentNode;
		}

		/// <summary>
		/// Deserialization constructor: reads the nodes written by <see cref="GetObjectData"/>.
		/// </summary>
		protected TreeNodesCollection( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Nodes":
						this.deserializedNodes = (UltraTreeNode[])Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( UltraTreeNode[] ), null );
						break;
					case "Override":
						this.Override = (Override)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Override ), null );
						break;
					case "Tag":
						this.DeserializeTag( info, entry.Name );
						break;
					case "CheckedOptionButtonIndex":
						this.checkedOptionButtonIndex = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), -1 );
						break;
				}
			}
		}

		#endregion Constructors

		#region Properties

		#region InitialCapacity

		/// <summary>
		/// The initial capacity of the list.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 10; }
		}

		#endregion InitialCapacity

		#region Control

		/// <summary>
		/// Returns the tree that the collection belongs to, or null.
		/// </summary>
		[Browsable( false )]
		public UltraTree Control
		{
			get { return null != this.parentNode ? this.parentNode.Control : this.control; }
		}

		#endregion Control

		#region ParentNode

		/// <summary>
		/// Returns the node that owns this collection, or null for the root nodes.
		/// </summary>
		[Browsable( false )]
		public UltraTreeNode ParentNode
		{
			get { return this.parentNode; }
		}

		#endregion ParentNode

		#region Indexers

		/// <summary>
		/// Returns the node at the specified index.
		/// </summary>
		public UltraTreeNode this[ int index ]
		{
			get
			{
				this.VerifyBoundNodes( );
				this.ApplySort( );
				return (UltraTreeNode)this.List[ index ];
			}
		}

		internal UltraTreeNode GetNodeWithoutVerification( int index )
		{
			return (UltraTreeNode)this.List[ index ];
		}

		#endregion Indexers

		#region Override

		/// <summary>
		/// Returns/sets the Override that applies to the nodes of this collection.
		/// </summary>
		public Override Override
		{
			get
			{
				if ( null == this.overrideObj )
				{
					this.overrideObj = new Override( this.Control );
					this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.overrideObj;
			}
			set
			{
				if ( this.overrideObj == value )
					return;

				if ( null != this.overrideObj )
					this.overrideObj.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.overrideObj = value;

				if ( null != this.overrideObj )
					this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				this.NotifyPropChange( PropertyIds.Override );
			}
		}

		/// <summary>
		/// Returns true if the collection has an Override object.
		/// </summary>
		[Browsable( false )]
		public bool HasOverride
		{
			get { return null != this.overrideObj; }
		}

		#endregion Override

		#region CheckedOptionButtonIndex

		// index of the checked option button node of the collection, or -1; the option buttons' own
		// states follow it
		internal int CheckedOptionButtonIndex
		{
			get { return this.checkedOptionButtonIndex; }
			set
			{
				if ( this.checkedOptionButtonIndex >= 0 && this.checkedOptionButtonIndex < this.Count )
					this.GetNodeWithoutVerification( this.checkedOptionButtonIndex ).checkState = CheckState.Unchecked;

				this.checkedOptionButtonIndex = value;

				if ( value >= 0 && value < this.Count )
					this.GetNodeWithoutVerification( value ).checkState = CheckState.Checked;
			}
		}

		#endregion CheckedOptionButtonIndex

		#region Binding

		// the tree has no data source: the collection holds its nodes and nothing else
		internal bool IsVerifyBoundNodesInProgress
		{
			get { return false; }
		}

		internal int ListCount
		{
			get { return this.Count; }
		}

		internal void VerifyBoundNodes( )
		{
		}

		#endregion Binding

		#region LastVisibleNode

		// the last visible node under this collection, descending into expanded nodes
		internal UltraTreeNode LastVisibleNode
		{
			get
			{
				for ( int i = this.Count - 1; i >= 0; i-- )
				{
					UltraTreeNode node = this.GetNodeWithoutVerification( i );

					if ( node.Visible )
						return node.LastVisibleNode;
				}

				return null;
			}
		}

		#endregion LastVisibleNode

		#endregion Properties

		#region Methods

		#region Add

		/// <summary>
		/// Adds a new node with a default text.
		/// </summary>
		public UltraTreeNode Add( )
		{
			UltraTreeNode node = new UltraTreeNode( );
			node.InitializeDefaultText( this.Control );
			this.Add( node );
			return node;
		}

		/// <summary>
		/// Adds a new node with the specified key and text.
		/// </summary>
		public UltraTreeNode Add( string key, string text )
		{
			UltraTreeNode node = new UltraTreeNode( key, text );
			this.Add( node );
			return node;
		}

		/// <summary>
		/// Adds a node to the end of the collection.
		/// </summary>
		public void Add( UltraTreeNode node )
		{
			this.Insert( this.Count, node );
		}

		// adds copies of the selected nodes (used for the clipboard)
		internal void AddRangeInternal( SelectedNodesCollection nodes )
		{
			foreach ( UltraTreeNode node in nodes )
				this.Add( (UltraTreeNode)node.Clone( ) );
		}

		#endregion Add

		#region Insert

		/// <summary>
		/// Inserts a node at the specified index.
		/// </summary>
		public void Insert( int index, UltraTreeNode node )
		{
			if ( null == node )
				throw new ArgumentNullException( "node" );

			if ( index < 0 || index > this.Count )
				throw new ArgumentOutOfRangeException( "index" );

			if ( null != node.parentCollection )
				throw new ArgumentException( "The node already belongs to a nodes collection; remove it first.", "node" );

			if ( node == this.parentNode || node.IsAncestorOf( this.parentNode ) )
				throw new ArgumentException( "A node cannot be added to its own descendants.", "node" );

			if ( null != node.Key && node.Key.Length > 0 && this.Exists( node.Key ) )
				throw new ArgumentException( string.Format( "A node with the key '{0}' already exists in the collection.", node.Key ), "node" );

			this.InternalInsert( index, node );

			if ( this.checkedOptionButtonIndex >= index )
				this.checkedOptionButtonIndex++;

			node.InitializeOwner( this, this.parentNode, this.Control, null != this.parentNode ? this.parentNode.Level + 1 : 0 );
			node.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.OnNodesChanged( true );
		}

		#endregion Insert

		#region Remove

		/// <summary>
		/// Removes the node from the collection. Selected nodes among the removed ones leave the selection,
		/// and an active node among them passes the activation on.
		/// </summary>
		public void Remove( UltraTreeNode node )
		{
			if ( null == node || node.parentCollection != this )
				return;

			int index = this.IndexOf( node );
			UltraTree tree = this.Control;
			UltraTreeNode newActiveNode = null;
			bool activeNodeRemoved = false;
			int topNodeVisibleIndex = -1;

			if ( null != tree )
			{
				UltraTreeNode activeNode = tree.ActiveNode;

				if ( null != activeNode && ( activeNode == node || node.IsAncestorOf( activeNode ) ) )
				{
					activeNodeRemoved = true;
					newActiveNode = tree.GetNewActiveNodeAfterDeletion( node, false );
				}

				this.RemoveFromSelection( tree, node );

				VisibleNodesManager manager = tree.VisibleNodesManager;

				if ( null != tree.TopNode )
					topNodeVisibleIndex = tree.TopNode.VisibleIndex;

				manager.Remove( node );
			}

			this.InternalRemove( node );

			if ( this.checkedOptionButtonIndex == index )
				this.checkedOptionButtonIndex = -1;
			else if ( this.checkedOptionButtonIndex > index )
				this.checkedOptionButtonIndex--;

			node.InitializeOwner( null, null, null, 0 );
			node.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != tree )
			{
				tree.VisibleNodesManager.VerifyTopNode( topNodeVisibleIndex );

				if ( activeNodeRemoved )
				{
					if ( null != newActiveNode && newActiveNode.Control != tree )
						newActiveNode = null;

					tree.SetActiveNode( newActiveNode );
				}
			}

			this.OnNodesChanged( false );
		}

		/// <summary>
		/// Removes all the nodes of the collection.
		/// </summary>
		public void Clear( )
		{
			for ( int i = this.Count - 1; i >= 0; i-- )
				this.Remove( this.GetNodeWithoutVerification( i ) );
		}

		private void RemoveFromSelection( UltraTree tree, UltraTreeNode node )
		{
			SelectedNodesCollection selectedNodes = tree.SelectedNodes;

			if ( null == selectedNodes || 0 == selectedNodes.Count )
				return;

			List<UltraTreeNode> removed = new List<UltraTreeNode>( );

			foreach ( UltraTreeNode selectedNode in selectedNodes )
			{
				if ( selectedNode == node || node.IsAncestorOf( selectedNode ) )
					removed.Add( selectedNode );
			}

			foreach ( UltraTreeNode selectedNode in removed )
			{
				selectedNodes.Remove( selectedNode );
				selectedNode.InternalSelect( false );
			}
		}

		#endregion Remove

		#region IndexOf

		/// <summary>
		/// Returns the index of the node in the collection, or -1.
		/// </summary>
		public int IndexOf( UltraTreeNode node )
		{
			return this.List.IndexOf( node );
		}

		#endregion IndexOf

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator over the nodes of the collection.
		/// </summary>
		public NodeEnumerator GetEnumerator( )
		{
			this.ApplySort( );
			return new NodeEnumerator( this );
		}

		#endregion GetEnumerator

		#region ApplySort

		// sorts the nodes by their column set's sorted columns (stable) when that sort changed
		internal void ApplySort( )
		{
			UltraTreeColumnSet columnSet = this.Count > 0 ? this.GetNodeWithoutVerification( 0 ).DataColumnSetResolved : null;
			if ( null == columnSet || columnSet.SortVersion == this.sortVersion )
				return;

			this.sortVersion = columnSet.SortVersion;
			object checkedNode = this.checkedOptionButtonIndex >= 0 && this.checkedOptionButtonIndex < this.Count ? this.List[ this.checkedOptionButtonIndex ] : null;
			UltraTreeNode[] nodes = this.List.Cast<UltraTreeNode>( ).OrderBy( n => n, Comparer<UltraTreeNode>.Create( columnSet.CompareNodes ) ).ToArray( );
			this.List.Clear( );
			this.List.AddRange( nodes );

			// the picked option button stays picked wherever it moved
			if ( null != checkedNode )
				this.checkedOptionButtonIndex = this.List.IndexOf( checkedNode );
		}

		#endregion ApplySort

		#region CloneFrom

		internal void CloneFrom( TreeNodesCollection source )
		{
			this.Clear( );

			for ( int i = 0; i < source.Count; i++ )
				this.Add( (UltraTreeNode)source.GetNodeWithoutVerification( i ).Clone( ) );

			if ( source.HasOverride )
				this.Override.CloneFrom( source.Override );
		}

		#endregion CloneFrom

		#region Synchronized Check Boxes

		// the check state that the synchronized check box nodes of the collection give their parent:
		// null when there are none, else checked or unchecked when all agree, indeterminate otherwise
		internal CheckState? GetResolvedSynchronizedCheckState( )
		{
			if ( !this.synchronizedStateDirty )
				return this.synchronizedState;

			CheckState? state = null;

			for ( int i = 0; i < this.Count; i++ )
			{
				UltraTreeNode node = this.GetNodeWithoutVerification( i );

				if ( NodeStyle.SynchronizedCheckBox != node.GetNodeStyleResolved( false ) )
					continue;

				CheckState nodeState = node.CheckedState;

				if ( !state.HasValue )
					state = nodeState;
				else if ( state.Value != nodeState )
				{
					state = CheckState.Indeterminate;
					break;
				}
			}

			this.synchronizedState = state;
			this.synchronizedStateDirty = false;

			return state;
		}

		internal void UpdateSynchronizedNodeCheckState( UltraTreeNode node, CheckState originalCheckedState )
		{
			if ( node.CheckedState != originalCheckedState )
				this.synchronizedStateDirty = true;
		}

		#endregion Synchronized Check Boxes

		#region OnNodesChanged

		private void OnNodesChanged( bool dirtyVisibleNodes )
		{
			this.synchronizedStateDirty = true;

			UltraTree tree = this.Control;

			if ( null == tree )
				return;

			if ( dirtyVisibleNodes )
				tree.VisibleNodesManager.IsDirty = true;

			if ( null != tree.UIElement )
				tree.UIElement.DirtyChildElements( );
		}

		#endregion OnNodesChanged

		/// <summary>
		/// A node or the Override changed: the change goes on to the owner.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( propChange.PropId, propChange );
		}

		#region UI Automation

		internal NodesCollectionUiaProviderStub GetUiaProviderStub( )
		{
			if ( null == this.uiaProviderStub )
				this.uiaProviderStub = new NodesCollectionUiaProviderStub( this );

			return this.uiaProviderStub;
		}

		#endregion UI Automation

		#endregion Methods

		#region ISerializable

		/// <summary>
		/// Writes the nodes of the collection, its Override, its Tag and its checked option button.
		/// </summary>
		[SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			UltraTreeNode[] nodes = new UltraTreeNode[ this.Count ];
			this.List.CopyTo( nodes, 0 );

			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Nodes", nodes );

			if ( this.HasOverride && this.overrideObj.ShouldSerialize( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Override", this.overrideObj );

			if ( this.ShouldSerializeTag( ) )
				this.SerializeTag( info );

			if ( this.checkedOptionButtonIndex >= 0 )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CheckedOptionButtonIndex", this.checkedOptionButtonIndex );
		}

		/// <summary>
		/// Adds the deserialized nodes once the whole graph is deserialized.
		/// </summary>
		public virtual void OnDeserialization( object sender )
		{
			UltraTreeNode[] nodes = this.deserializedNodes;

			if ( null == nodes )
				return;

			this.deserializedNodes = null;
			int checkedIndex = this.checkedOptionButtonIndex;

			foreach ( UltraTreeNode node in nodes )
			{
				if ( null != node && null == node.parentCollection )
					this.Add( node );
			}

			// the checked index was read before its nodes were added
			this.checkedOptionButtonIndex = checkedIndex;
		}

		// Takes the nodes, the Override, the Tag and the checked option button of a deserialized collection
		// in place of its own (this collection is empty).
		internal void TakeFrom( TreeNodesCollection source )
		{
			source.OnDeserialization( null );
			int checkedIndex = source.checkedOptionButtonIndex;
			this.Override = source.HasOverride ? source.Override : null;
			this.Tag = source.Tag;

			while ( source.Count > 0 )
			{
				UltraTreeNode node = source.GetNodeWithoutVerification( 0 );
				source.Remove( node );
				this.Add( node );
			}

			this.checkedOptionButtonIndex = checkedIndex;
		}

		#endregion ISerializable

		#region NodesCollectionUiaProviderStub

		internal class NodesCollectionUiaProviderStub : FragmentUIAProviderStub
		{
			internal NodesCollectionUiaProviderStub( TreeNodesCollection nodes )
				: base( nodes )
			{
			}

			/// <summary>
			/// The nodes collection of this provider.
			/// </summary>
			public TreeNodesCollection Nodes
			{
				get { return this.Context as TreeNodesCollection; }
			}

			private System.Windows.Automation.Provider.IRawElementProviderFragment GetNodeProvider( bool forward, int startIndex )
			{
				TreeNodesCollection nodes = this.Nodes;
				int step = forward ? 1 : -1;

				for ( int i = startIndex; i >= 0 && i < nodes.Count; i += step )
				{
					UltraTreeNode node = nodes.GetNodeWithoutVerification( i );

					if ( node.Visible )
						return node.GetUiaProviderStub( ).Provider;
				}

				return null;
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild( )
			{
				return this.GetNodeProvider( true, 0 );
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild( )
			{
				return this.GetNodeProvider( false, this.Nodes.Count - 1 );
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren( FragmentUIAProviderStub childStub, bool forward )
			{
				UltraTreeNode.NodeUiaProviderStub nodeStub = childStub as UltraTreeNode.NodeUiaProviderStub;

				if ( null == nodeStub || nodeStub.Node.ParentNodesCollection != this.Nodes )
					return null;

				return this.GetNodeProvider( forward, nodeStub.Node.Index + ( forward ? 1 : -1 ) );
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent( )
			{
				UltraTreeNode parentNode = this.Nodes.ParentNode;

				if ( null != parentNode )
					return parentNode.GetUiaProviderStub( ).Provider;

				return this.GetFragmentRoot( );
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot( )
			{
				UltraTree tree = this.Nodes.Control;

				return null != tree ? Infragistics.Win.UIAutomation.Utilities.GetFragmentRootFromUIElement( tree.UIElement ) : null;
			}

			public override Rectangle GetBoundingRectangle( )
			{
				// the part of the displayed nodes of the collection (with their column header area) on screen
				UltraTree tree = this.Nodes.Control;

				if ( null == tree || tree.IsDisposed )
					return Rectangle.Empty;

				Rectangle rect = Rectangle.Empty;

				foreach ( UltraTreeNode node in this.Nodes )
				{
					Rectangle bounds = null != node.UIElement ? node.GetUiaProviderStub( ).GetBoundingRectangle( ) : Rectangle.Empty;

					if ( !bounds.IsEmpty )
						rect = rect.IsEmpty ? bounds : Rectangle.Union( rect, bounds );
				}

				rect.Intersect( tree.RectangleToScreen( tree.ViewableArea ) );
				return rect;
			}

			public override System.Windows.Automation.ControlType GetControlType( )
			{
				return System.Windows.Automation.ControlType.Group;
			}

			protected override Control GetMarshallingControl( )
			{
				return this.Nodes.Control;
			}

			protected override string GetDefaultName( )
			{
				UltraTreeNode parentNode = this.Nodes.ParentNode;

				return null != parentNode ? parentNode.Text : string.Empty;
			}

			protected override string CreateAutomationId( )
			{
				UltraTreeNode parentNode = this.Nodes.ParentNode;

				return null != parentNode ? UltraTreeNode.NodeUiaProviderStub.BuildAutomationId( parentNode ) + ", [Nodes]" : "[Nodes]";
			}
		}

		#endregion NodesCollectionUiaProviderStub

		#region Private Variables

		private UltraTree control;
		private UltraTreeNode parentNode;
		private Override overrideObj;
		private int checkedOptionButtonIndex = -1;
		private bool synchronizedStateDirty = true;
		private CheckState? synchronizedState;
		private UltraTreeNode[] deserializedNodes;
		private NodesCollectionUiaProviderStub uiaProviderStub;
		private int sortVersion;

		#endregion Private Variables
	}
}
