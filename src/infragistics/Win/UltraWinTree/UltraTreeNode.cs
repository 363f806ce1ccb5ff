#region Using directives
using Infragistics.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UltraWinTree;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Represents a node in an UltraTree.
	/// </summary>
	[Serializable]
	public partial class UltraTreeNode : KeyedSubObjectBase, ISerializable, ICloneable, IComparable, ISelectableItem, IDeserializationCallback
	{
		#region Methods

		#region ResolveHotTrackingNodeAppearance

		internal void ResolveHotTrackingNodeAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// Overrides are merged nearest first: the node's own, its collection's, the tree's
			// level Override, then the tree's. A property set by an earlier merge takes precedence
			// over the same property in a later one.
			Override nodesOverride = this.GetNodesOverride();

			//merge in the node's override hotTrackingNodeAppearance
			if ( this.HasOverride &&
				this.Override.HasHotTrackingNodeAppearance )
				this.Override.HotTrackingNodeAppearance.MergeData( ref appData, ref requestedProps );
						
			//merge in the hotTrackingNodeAppearance of the collection to which the node belongs
			if ( null != nodesOverride &&
				nodesOverride.HasHotTrackingNodeAppearance )
				nodesOverride.HotTrackingNodeAppearance.MergeData( ref appData, ref requestedProps );

						
			//merge in the owning tree's level override hotTrackingNodeAppearance
			if ( this.owningControl != null &&
				this.owningControl.HasNodeLevelOverride( this.level ) && 
				this.owningControl.NodeLevelOverrides[ this.level ].HasHotTrackingNodeAppearance )
				owningControl.NodeLevelOverrides[ this.level ].HotTrackingNodeAppearance.MergeData( ref appData, ref requestedProps );
			
			//merge in the owning tree's override hotTrackingNodeAppearance
			if ( this.owningControl != null &&
				this.owningControl.HasOverride && 
				this.owningControl.Override.HasHotTrackingNodeAppearance )
				this.owningControl.Override.HotTrackingNodeAppearance.MergeData( ref appData, ref requestedProps );

			// Finish off defaulting logic by resolving any remaining requested props 
			UltraTreeDisplayStyle displayStyle = this.Control != null ? this.Control.DisplayStyleResolved : UltraTreeDisplayStyle.Standard;

			// These built-in defaults fill only the properties no Override set, and each one
			// clears its flag so later stages of ResolveAppearance leave it alone. Any other
			// display style adds no hot-track defaults.
			switch ( displayStyle )
			{
				case UltraTreeDisplayStyle.Standard:
				{
					if ( ( requestedProps & AppearancePropFlags.FontUnderline ) != 0 &&
						!appData.HasPropertyBeenSet( AppearancePropFlags.FontUnderline ) )
					{
						appData.FontData.Underline = DefaultableBoolean.True;
						requestedProps = requestedProps & ~AppearancePropFlags.FontUnderline;
					}

					// The hot-track fore colour is not applied to a selected node.
					// ResolveAppearance resolves hot tracking before the selection colours, so
					// setting ForeColor here would block HighlightText.
					if ( ( ! this.Selected )  &&
						( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 &&
						!appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) ) )
					{
						appData.ForeColor = SystemColors.HotTrack;
						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}
				}
					break;
				case UltraTreeDisplayStyle.WindowsVista:
				{	
					bool selected = this.Selected;

					if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
						!appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						// Each Vista colour pair has a selected variant, so a hot-tracked selected
						// node keeps a look that differs from a hot-tracked unselected one.
						if ( selected == true )
							appData.BackColor = WindowsVistaColorTable.Colors.TreeNodeHotTrackSelectedBackColorLight;
						else
							appData.BackColor = WindowsVistaColorTable.Colors.TreeNodeHotTrackBackColorLight;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 &&
						!appData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						if ( selected == true )
							appData.BackColor2 = WindowsVistaColorTable.Colors.TreeNodeHotTrackSelectedBackColorDark;
						else
							appData.BackColor2 = WindowsVistaColorTable.Colors.TreeNodeHotTrackBackColorDark;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
						!appData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appData.BackGradientStyle = GradientStyle.Vertical;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
						!appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						if ( selected == true )
							appData.BorderColor = WindowsVistaColorTable.Colors.TreeNodeHotTrackSelectedBorderColorOuter;
						else
							appData.BorderColor = WindowsVistaColorTable.Colors.TreeNodeHotTrackBorderColorOuter;

						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != 0 &&
						!appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
					{
						if ( selected == true )
							appData.BorderColor2 = WindowsVistaColorTable.Colors.TreeNodeHotTrackSelectedBorderColorInner;
						else
							appData.BorderColor2 = WindowsVistaColorTable.Colors.TreeNodeHotTrackBorderColorInner;

						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
					}
				}
					break;
			}
		}

		#endregion ResolveHotTrackingNodeAppearance

		#region ResolveExpandedNodeAppearance

		internal void ResolveExpandedNodeAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			Override nodesOverride = this.GetNodesOverride();

			//merge in the node's override ExpandedNodeAppearance
			if ( this.HasOverride && this.Override.HasExpandedNodeAppearance )
				this.Override.ExpandedNodeAppearance.MergeData( ref appData, ref requestedProps );
						
			//merge in the parent node's ExpandedNodeAppearance
			if ( null != nodesOverride && nodesOverride.HasExpandedNodeAppearance )
				nodesOverride.ExpandedNodeAppearance.MergeData( ref appData, ref requestedProps );

			//merge in the owning tree's level override ExpandedNodeAppearance
			if ( this.owningControl != null &&
				this.owningControl.HasNodeLevelOverride( this.level ) && 
				this.owningControl.NodeLevelOverrides[ this.level ].HasExpandedNodeAppearance )
				owningControl.NodeLevelOverrides[ this.level ].ExpandedNodeAppearance.MergeData( ref appData, ref requestedProps );
			
			//merge in the owning tree's override ExpandedNodeAppearance
			if ( this.owningControl != null &&
				this.owningControl.HasOverride && 
				this.owningControl.Override.HasExpandedNodeAppearance )
				this.owningControl.Override.ExpandedNodeAppearance.MergeData( ref appData, ref requestedProps );
		}
		#endregion ResolveExpandedNodeAppearance

		#region Clone

		/// <summary>
		/// Creates a clone of this node.
		/// </summary>
		public virtual object Clone( )
		{
			UltraTreeNode clone = new UltraTreeNode( );

			// initialize the clone to this instance
			//
			clone.InitializeFrom( this );

			return clone;
		}
		
		#endregion Clone

		#region GetNodeCount
		/// <summary>
		/// Returns a count of the child nodes of this node. Will optionally include all sub trees.
		/// </summary>
		/// <param name="includeSubTrees">True to include all sub trees.</param>
		/// <returns>Integer representing all of the child trees (not to include the root node)</returns>
		public int GetNodeCount( bool includeSubTrees )
		{
			// Counting does not create the child collection.
			if ( !this.HasNodes ) return 0;

			int count = nodes.Count;
			
			// For example, two child nodes with three child nodes each give 2 with includeSubTrees
			// false and 2 + 3 + 3 = 8 with it true.
			if ( !includeSubTrees ) return count;

			for ( int i = 0; i < this.Nodes.Count; i++ )
				count += nodes[ i ].GetNodeCount( true );

			return count;
		}

		#endregion GetNodeCount

		#region Remove
		/// <summary>
		/// Removes the node from its owning collection (if any). 
		/// </summary>
		public void Remove()
		{
			// if this node is last in the visible node collection,
			// then scroll the previous visible node into view
			//
			if ( this.owningControl != null && this.NextVisibleNode == null && this.IsInView )
				this.owningControl.ScrollNodeIntoView( this.PrevVisibleNode, false );

			// If we're the selected node, deselect us before
			// removing us... the reason is that to remove us from the
			// selection info, we will need the node's source, and if
			// the node is removed, we can no longer retrieve the source.
			// It will cause the source info in the selection object to
			// not be removed which causes problems when the source node
			// gets cleaned up and reused.
			if ( this.selected )
				this.Selected = false;

			InternalRemove();
		}

		/// <summary>
		/// The visible nodes manager is told first, while the node still has its parent and tree. A
		/// node with neither a parent nor a tree is left where it is.
		/// </summary>
		internal void InternalRemove()
		{
			// notify the visible nodes collection that this node 
			// being removed
			if ( null != this.owningControl )
				this.owningControl.VisibleNodesManager.Remove( this );

			// remove the node from the Nodes collection
			//
			if ( null != this.parent )
			{
				this.parent.Nodes.Remove( this );
			}
			else
			{
				// A root-level node belongs to the tree's own Nodes collection.
				if ( null != this.owningControl )
					this.owningControl.Nodes.Remove( this );
			}
		}

		#endregion Remove

		#region GetSibling

		/// <summary>
		/// Returns the node adjacent to the node this method is called on if one exists.
		/// </summary>
		/// <param name="nodePosition">Next or Previous</param>
		/// <returns>A <see cref="UltraTreeNode"/> or null if none is found.</returns>
		/// <seealso cref="NodePosition"/>
		/// <seealso cref="HasSibling"/>
		public UltraTreeNode GetSibling( NodePosition nodePosition )
		{
			// HasSibling already checked the bounds, so the indexes below are in range. For First
			// and Last it returns false when this node is itself the first or last, so null is
			// returned for it.
			if ( ! this.HasSibling( nodePosition ) ) return null;

			TreeNodesCollection nodes;

			if ( this.parent != null )
				nodes = this.parent.Nodes; 
			else if ( this.owningControl != null )
				nodes = this.owningControl.Nodes;
			else
				return null;
			

			if ( nodePosition == NodePosition.Next )
				return nodes[ this.Index + 1 ];
			if ( nodePosition == NodePosition.Previous )
				return nodes[ this.Index -1 ];
			if ( nodePosition == NodePosition.First )
				return nodes[ 0 ];
			if ( nodePosition == NodePosition.Last )
				return nodes[ nodes.Count -1 ];

			return null;
		}

		/// <summary>
		/// Returns true if this node has sibling(s).
		/// </summary>
		/// <param name="nodePosition">Next or Previous</param>
		/// <returns>True if a <see cref="UltraTreeNode"/> object exists.</returns>
		/// <seealso cref="NodePosition"/>
		/// <seealso cref="GetSibling"/>
		public bool HasSibling( NodePosition nodePosition )
		{
			// A node that is in no collection has no siblings.
			if ( this.Index < 0 )
				return false;

			TreeNodesCollection nodes;

			if ( this.parent != null )
				nodes = this.parent.Nodes; 
			else if ( this.owningControl != null )
				nodes = this.owningControl.Nodes;
			else
				return false;
			

			if ( nodePosition == NodePosition.Next && this.Index + 1 < nodes.Count )
				return true;
			
			if ( nodePosition == NodePosition.Previous && this.Index -1 >= 0  )
				return true;
			
			if ( nodePosition == NodePosition.First && this != nodes[ 0 ] )
				return true;
			
			if ( nodePosition == NodePosition.Last && this != nodes[ nodes.Count -1 ] )
				return true;

			return false;
		}
	
		#endregion GetSibling
		#endregion Methods
		#region ISelectableItem

		/// <summary>
		/// Returns true if this selectable item can currently
		/// take focus or be selected.
		/// </summary>
		[LocalizedDescription("LD_UltraTreeNode_P_IsSelectable")]
		[Browsable(false)]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool IsSelectable
		{ 
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Retrieves a value indicating whether the node can be dragged.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraTreeNode_P_IsDraggable")]
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool IsDraggable
		{ 
			get
			{ 
				return true;
			}
		}

		bool Infragistics.Shared.ISelectableItem.IsTabStop
		{
			get { return true; }
		}

		bool Infragistics.Shared.ISelectableItem.IsSelected
		{
			get { return this.Selected; }
		}

		internal bool InternalSelect( bool value )
		{
			// The flag is set with no selection events. True is returned only when the value
			// changed and a selected appearance exists, which means the node must be remeasured.
			if( this.selected != value )
			{
				this.selected				= value;

				if ( this.HasSelectedNodeAppearance )
				{
					this.RecalcSize = true;
					return true;
				}
			}
			return false;
		}

		#endregion ISelectableItem
		#region Properties
		#region CheckedState
		/// <summary>
		/// The check mark of a node can be in one of three states (checked, unchecked, and indeterminate).
		/// </summary>
		[LocalizedDescription("LD_UltraTreeNode_P_CheckedState")]
		[LocalizedCategory("LC_Data")]
		public CheckState CheckedState 
		{
			get 
			{ 
				// For an option button, the state is taken from the collection's checked index and
				// copied into checkState. A node outside a collection returns its stored state.
				if ( this.NodeStyleResolved == NodeStyle.OptionButton )
				{
					TreeNodesCollection nodes = this.ParentNodesCollection;

					if ( nodes != null )
						this.checkState = nodes.CheckedOptionButtonIndex == this.Index ? CheckState.Checked : CheckState.Unchecked;
				}
					

				return this.checkState;
			}
			set
			{
				// keep trackc of nodes which may get affected by the change
				HashSet<UltraTreeNode> affectedNodes = this.IsSynchronizedCheckBox ? new HashSet<UltraTreeNode>() : null;
				

				this.SetCheckState( value, affectedNodes );

				this.FireAfterCheckSynchronization( affectedNodes );

			}
		}

		internal void InternalSetCheckedState( CheckState newVal )
		{
			// keep trackc of nodes which may get affected by the change
			HashSet<UltraTreeNode> affectedNodes = this.IsSynchronizedCheckBox ? new HashSet<UltraTreeNode>() : null;

			this.InternalSetCheckedState( newVal, affectedNodes );

			this.FireAfterCheckSynchronization( affectedNodes );
		}

		/// <summary>
		/// This overload raises neither BeforeCheck nor AfterCheck, unlike SetCheckState. It still
		/// notifies accessibility clients, records the node and synchronises the check boxes.
		/// </summary>
		internal void InternalSetCheckedState( CheckState newVal, HashSet<UltraTreeNode> affectedNodes )
		{
			if ( this.checkState != newVal )
			{
				CheckState prevVal = this.checkState;
				
				this.checkState = newVal;

				if ( null != this.owningControl )
					this.owningControl.AccessibilityNotifyClientsInternal(AccessibleEvents.StateChange, this.VisibleIndex);

				// keep track of the nodes whose state may be affected by the change
				if ( affectedNodes != null )
					affectedNodes.Add( this );

				this.VerifyCheckBoxSynchronization( prevVal, true, true, affectedNodes );
			}
		}



		/// <summary>
		/// Initiates the owning control's <b>BeforeCheck</b> event
		/// then sets <b>CheckState</b>.
		/// </summary>
		internal void SetCheckState( CheckState value, HashSet<UltraTreeNode> affectedNodes, bool synchChildren = true, bool synchParent = true )
		{

			// The comparison uses the resolved CheckedState, so an option button is compared
			// against its collection's checked index.
			if ( this.CheckedState != value )
			{
				BeforeCheckEventArgs e = new BeforeCheckEventArgs( this );
				e.NewValue  = value;
				// The previous state is captured before BeforeCheck, so the UI Automation event
				// and the synchronisation below see the value from before any handler ran.
				CheckState prevVal = this.CheckedState;

				if ( null != this.owningControl)
					this.owningControl.FireEvent( TreeEventIds.BeforeCheck, e );
				
				if ( e.Cancel == true )
					return;

				if ( this.NodeStyleResolved == NodeStyle.OptionButton )
				{
					if ( null != this.ParentNodesCollection && this.checkState != e.NewValue )
					{
						// Unchecking the checked option button leaves the collection with no
						// checked button (-1). Any other new value makes this node the
						// collection's checked button.
						if ( this.ParentNodesCollection.CheckedOptionButtonIndex == this.Index && value == CheckState.Unchecked )
							this.ParentNodesCollection.CheckedOptionButtonIndex = -1;
						else
							this.ParentNodesCollection.CheckedOptionButtonIndex = this.Index;

						this.NotifyPropChange( Infragistics.Win.UltraWinTree.PropertyIds.CheckedState, null );
					}
				}
				else
				{
					if ( this.checkState != e.NewValue )
					{
						this.checkState = e.NewValue;
						
						this.NotifyPropChange( Infragistics.Win.UltraWinTree.PropertyIds.CheckedState, null );
					}
				}

				
				if ( null != this.owningControl )
				{
					NodeEventArgs 	afterCheckEvent = new NodeEventArgs( this );
					this.owningControl.FireEvent( TreeEventIds.AfterCheck, afterCheckEvent );
					owningControl.RaiseUIAutomationPropertyChangedEventInternal(Infragistics.Win.UIAutomation.AutomationPropertyIds.ToggleState, TreeUtils.GetToggleState(prevVal), TreeUtils.GetToggleState(this.checkState), GetUiaProviderStub().Provider);
				}

				// keep track of the nodes whose state may be affected by the change
				if ( affectedNodes != null )
					affectedNodes.Add( this );

				this.VerifyCheckBoxSynchronization( prevVal, synchChildren, synchParent, affectedNodes );
			}
		}
		#endregion CheckedState
		#region ShouldSerializeCheckedState
		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Advanced ), 
		]
		public bool ShouldSerializeCheckedState()
		{
			return this.checkState != CheckState.Unchecked;
		}
		#endregion ShouldSerializeCheckedState
		#region ResetCheckedState
		/// <summary>
		/// Resets the value of the property to its default value.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Advanced ), 
		]
		public void ResetCheckedState()
		{
			this.checkState = CheckState.Unchecked;
		}
		#endregion ResetCheckedState
		#region Enabled
		/// <summary>
		/// Returns/Sets a value indicating whether the <see cref="UltraTreeNode"/> is enabled.
		/// </summary>
		/// <value>
		/// The following table outlines the meaning of the returned value:
		/// <p><table border="1">
		/// <tr><td><b> Value </b></td>    <td><b> Description </b></td>  </tr>
		/// <tr><td> true </td>    <td> The <see cref="UltraTreeNode"/> is enabled. </td>  </tr>
		/// <tr><td> false  </td>   <td> The <see cref="UltraTreeNode"/> is disabled. </td>  </tr>
		/// </table></p>
		///
		/// <p class="body">The default value for this property is true.</p>
		/// </value>
		[LocalizedDescription("LD_UltraTreeNode_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		public virtual bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				// The change notification is sent only when the value actually changes.
				if ( this.enabled != value )
				{
					this.enabled = value;
					this.NotifyPropChange( PropertyIds.Enabled, null );
				}
			}
		}
		#endregion Enabled
		#region ShouldSerializeEnabled
		/// <summary>
		/// Checks if property needs to be serialized. Used by the property browser
		/// to determine when to bold a property
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public virtual bool ShouldSerializeEnabled()
		{
			return !this.enabled;
		}

		#endregion ShouldSerializeEnabled
		#region ResetEnabled
		
		/// <summary>
		/// Resets the value of the property to its default value.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetEnabled()
		{
			this.Enabled = true;
		}
		#endregion ResetEnabled
		#region EnabledResolved

		/// <summary>
		/// Returns the true enabled state where the node's Disabled
		/// state is superseded by a parent node's.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool EnabledResolved
		{
			get
			{
				// if the node is currently being edited, always return true to allow editing
				if (null != this.owningControl && this.owningControl.IsOnNodePropertyEditor)
					return true;


				// if the control is in designmode we don't care about the 
				// if the node Enabled is false or the control itself is disabled.
				//
				if (null != this.owningControl && this.owningControl.IsDesignMode)
					return true;

				// The node's own flag is checked before the ancestors, and the first disabled one
				// found decides.
				if (!this.Enabled)
					return false;

				if (null != this.owningControl && false == this.owningControl.Enabled)
					return false;

				UltraTreeNode node = this;

				while (node.Parent != null)
				{
					node = node.Parent;
					if (node != null && node.Enabled == false)
						return false;
				}

				return true;
			}
		}
		#endregion EnabledResolved
		#region Selected
		
		/// <summary>
		/// True if the node is selected.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_UltraTreeNode_P_Selected")]
		public virtual bool Selected
		{
			get 
			{ 
				return this.selected;
			}

			set
			{
				// Setting Selected does nothing on a node outside a tree. Unless the selection
				// type is Extended or ExtendedAutoDrag, the tree deselects the other nodes.
				if( this.selected != value && this.owningControl != null )
				{
					bool deselectAll = this.SelectionTypeResolved != SelectType.Extended  &&
										this.SelectionTypeResolved != SelectType.ExtendedAutoDrag;
					this.owningControl.InternalSelectItem( this, deselectAll, value );
				}
			}
		}
		#endregion Selected
		#region ShouldSerializeSelected

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Advanced ), 
		]
		public bool ShouldSerializeSelected()
		{
			return this.selected;
		}

		#endregion ShouldSerializeSelected
		#region ResetSelected
		/// <summary>
		/// Resets the value of the property to its default value.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Advanced ), 
		]
		public void ResetSelected()
		{
			// deselects the node as Selected = false does; a node outside a tree only drops its flag
			this.Selected = false;
			this.selected = false;
		}
		#endregion ResetSelected
		#region LeftImages

        
        /// <summary>
        /// The <b>Left Images</b> of the node
        /// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraTreeNode_P_LeftImages")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public virtual ImagesCollection LeftImages
		{
			get
			{
				if (leftImages == null)
				{
					// The collection is created on first access. Its change event remeasures the
					// node through OnSubObjectPropChanged.
					leftImages = new ImagesCollection(5);
					leftImages.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return leftImages;
			}
		}
		#endregion LeftImages
		#region ShouldSerializeLeftImages
		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Advanced ), 
		]
		public virtual bool ShouldSerializeLeftImages()
		{
			return leftImages != null && leftImages.Count > 0;
		}
		#endregion ShouldSerializeLeftImages
		#region ResetLeftImages
		/// <summary>
		/// Resets the value of the property to its default value.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Advanced ), 
		]
		public virtual void ResetLeftImages()
		{
			this.leftImages			= null;
		}
		#endregion ResetLeftImages
		#region HasLeftImages
		/// <summary>
		/// Returns true if the property has been set.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Advanced ),
		]
		public virtual bool HasLeftImages
		{
			get
			{
				// For a type derived from UltraTreeNode this always returns true. The base type
				// returns true only when it holds at least one image.
				return this.GetType() != typeof( UltraTreeNode ) || this.ShouldSerializeLeftImages();
			}
		}
		#endregion HasLeftImages
		#region LeftImagesAlignment

		/// <summary>
		/// Returns/sets the vertical alignment of the left images of the node.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTreeNode_P_LeftImagesAlignment")]
		public virtual VAlign LeftImagesAlignment
		{
			get
			{
				return this.leftImagesAlignment;
			}
			set
			{
				if (this.leftImagesAlignment != value)
				{
					this.leftImagesAlignment = value;
					this.NotifyPropChange(PropertyIds.LeftImagesAlignment, null);
				}
			}
		}

		#endregion LeftImagesAlignment

		#region ShouldSerializeLeftImagesAlignment
		
		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public virtual bool ShouldSerializeLeftImagesAlignment()
		{
			return VAlign.Middle != this.leftImagesAlignment;
		}

		#endregion ShouldSerializeLeftImagesAlignment

		#region ResetLeftImagesAlignment
		
		/// <summary>
		/// Resets the value of the property to its default value.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetLeftImagesAlignment()
		{
			this.LeftImagesAlignment = Infragistics.Win.VAlign.Middle;
		}

		#endregion ResetLeftImagesAlignment

		#region RightImages

        
        /// <summary>
        /// The <b>RightImages</b> of the node
        /// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraTreeNode_P_RightImages")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public virtual ImagesCollection RightImages
		{
			get
			{
				if (rightImages == null)
				{
					// The collection is created on first access. Its change event remeasures the
					// node through OnSubObjectPropChanged.
					rightImages = new ImagesCollection(5);
					rightImages.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return rightImages;
			}
		}
		#endregion RightImages
		#region ShouldSerializeRightImages

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Advanced ), 
		]
		public virtual bool ShouldSerializeRightImages()
		{
			return rightImages != null && rightImages.Count > 0;
		}
		#endregion ShouldSerializeRightImages
		#region ResetRightImages
		/// <summary>
		/// Resets the value of the property to its default value.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Advanced ), 
		]
		public virtual void ResetRightImages()
		{
			this.rightImages		= null;
		}
		#endregion ResetRightImages
		#region HasRightImages
		/// <summary>
		/// Returns true if the property has been set.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Advanced ),
		]
		public virtual bool HasRightImages
		{
			get
			{
				// For a type derived from UltraTreeNode this always returns true. The base type
				// returns true only when it holds at least one image.
				return this.GetType() != typeof( UltraTreeNode ) || this.ShouldSerializeRightImages();
			}
		}
		#endregion HasRightImages
		#region RightImagesAlignment
		/// <summary>
		/// Returns/sets the vertical alignment of the right images of the node.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTreeNode_P_RightImagesAlignment")]
		public virtual VAlign RightImagesAlignment
		{
			get
			{
				return this.rightImagesAlignment;
			}
			set
			{
				if (this.rightImagesAlignment != value)
				{
					this.rightImagesAlignment = value;
					this.NotifyPropChange(PropertyIds.RightImagesAlignment, null);
				}
			}
		}

		#endregion RightImagesAlignment

		#region ShouldSerializeRightImagesAlignment
		
		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public virtual bool ShouldSerializeRightImagesAlignment()
		{
			return VAlign.Middle != this.rightImagesAlignment;
		}

		#endregion ShouldSerializeRightImagesAlignment

		#region ResetRightImagesAlignment
		
		/// <summary>
		/// Resets the value of the property to its default value.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetRightImagesAlignment()
		{
			this.RightImagesAlignment = Infragistics.Win.VAlign.Middle;
		}

		#endregion ResetRightImagesAlignment

		#endregion // Properties

		#region Methods

		#region Toggle
		/// <summary>
		/// Switches the expanded state of the node.
		/// </summary>
		public void Toggle()
		{
			this.Expanded = !this.expanded;
		}
		#endregion Toggle

		#region internalExpand
		internal void internalExpand( bool value )
		{
			// Both the property change notification and the visible nodes update are on by
			// default.
			this.internalExpand( value, true, true );
		}

		internal void internalExpand( bool value, bool notify, bool updateVisibleNodes )
		{
			if ( this.expanded != value )
			{
				VisibleNodesManager	manager =  this.owningControl != null ? this.owningControl.VisibleNodesManager : null;
				// The child count is taken before the Before events fire. Nodes a handler adds
				// during BeforeExpand do not raise it, but HasNodes at the CheckOnExpand test
				// below still sees them.
				int count				= this.HasNodes ? this.nodes.Count : 0;
				
				// if the node belongs to a control, fire the before events
				//
				if ( null != this.owningControl )
				{
					CancelableNodeEventArgs beforeExpandEvent	= new CancelableNodeEventArgs( this );
			
					// call either BeforeExpand or BeforeCollapse
					//
					if ( value )
						this.owningControl.FireEvent( TreeEventIds.BeforeExpand, beforeExpandEvent );
					else
						this.owningControl.FireEvent( TreeEventIds.BeforeCollapse, beforeExpandEvent );

					// if the BeforeExpand event was cancled then ignore a call to 
					// the expand value
					//
					if ( beforeExpandEvent.Cancel == true )
						return;

					// A collapse first ends any edit in progress. A cell edit is ended only when
					// the cell belongs to a descendant of this node; a label edit of the active
					// node is ended wherever that node is. If the edit cannot be ended, the
					// collapse is abandoned before any state changes.
					if ( value == false )
					{
						bool finishedEditing = true;

						UltraTreeNodeCell activeCell = this.owningControl.ActiveCell;
				
						if ( null != activeCell && this.owningControl.IsCellInEditMode )
						{
							if ( this.IsAncestorOf( activeCell.Node ) )
								finishedEditing = activeCell.EndEdit( false );
						}
						else
						{
							UltraTreeNode activeNode = this.owningControl.ActiveNode;

							if ( null != activeNode && activeNode.IsEditing )
							{
								activeNode.EndEdit( false );
								finishedEditing = !activeNode.IsEditing;
							}
						}

						if ( false == finishedEditing )
							return;
					}
				}

				// The field is set before the visible nodes are updated and the sort is applied,
				// so those steps see the new state. Without this, an expand would rebuild the
				// visible list as if the node were still collapsed.
				this.expanded = value;

				// The IsDirty property setter is also toggling some expensive cache clearing logic. 
				// This could be a lot of work if we are going to set this variable hundreds of times.
				bool bindingsChanged = false;

				if ( this.expanded )
				{
					TreeNodesCollection nodesToVerify = this.Nodes;

					int nodeCount = nodesToVerify.ListCount;
					nodesToVerify.VerifyBoundNodes();

					// When bound nodes were added or removed and the manager is already dirty, it
					// is rebuilt in full. bindingsChanged then skips the incremental
					// ProcessExpandedStateChanged, since the rebuild already covers this node.
					if ( nodesToVerify.ListCount != nodeCount &&
						this.owningControl != null &&
						manager.IsDirty == true )
					{
						manager.Reinitialize();
						bindingsChanged = true;
					}
				}

				int visibleIndex;

				if ( this.owningControl != null )
				{
					// The incremental update runs only while the node is displayed, no drag is
					// under way, the visible list is not empty and the parent collection is not
					// verifying bound nodes. In every other case the manager is marked dirty, so
					// the whole list is rebuilt later.
					if (		this.UIElement != null
							&& !this.owningControl.dragInProgress
							&& manager.VisibleNodes.Count > 0
							&& this.ParentNodesCollection != null
							&& !this.ParentNodesCollection.IsVerifyBoundNodesInProgress )
					{
						if ( !manager.IsDirty )
						{
							// The top node's visible index is captured before the visible list
							// changes, so VerifyTopNode can restore the same scroll position
							// afterwards.
							visibleIndex = this.owningControl.TopNode.VisibleIndex;
							
							if ( updateVisibleNodes == true && bindingsChanged == false )
								manager.ProcessExpandedStateChanged( this, value );
							manager.VerifyTopNode( visibleIndex );

							// A collapse that hides the active node (visible index -1) makes this
							// node the active node instead.
							if ( null != this.owningControl.ActiveNode && this.owningControl.ActiveNode.VisibleIndex == -1 )
								this.owningControl.SetActiveNode( this, false );
						}
					}
					else
						manager.IsDirty = true;
				}

				// if the control was disposed in the BeforeExpand event, then
				// it may have been disposed
				//
				if ( null == this.owningControl )
					return;

				if ( this.HasExpandedNodeAppearance )
				{
					this.RecalcSize = true;
					if ( null != this.owningControl )
						this.owningControl.UIElement.DirtyChildElements();
				}

				if ( this.ShowExpansionIndicatorResolved == ShowExpansionIndicator.CheckOnExpand 
					&& count == 0 
					&& !this.HasNodes )
				{
					// A CheckOnExpand node that had no child nodes when the change began, and
					// still has none after the Before events and VerifyBoundNodes, is put back to
					// collapsed. Its expansion indicator is then suppressed; any other outcome
					// clears the suppression.
					this.expanded = false;
					this.forceSuppressionOfExpansionIndicator = true;
					this.owningControl.UIElement.DirtyChildElements();
				}
				else
					this.forceSuppressionOfExpansionIndicator = false;

				if ( this.owningControl.HasOverride && this.owningControl.Override.HasExpandedNodeAppearance )
				{
					this.RecalcSize = true;
				}

				if ( notify )
					this.NotifyPropChange( PropertyIds.IsExpanded, null );

				// Child nodes are sorted only when the node expands, not when it collapses.
				if ( value == true && this.nodes != null )
					this.nodes.ApplySort( );
					

				NodeEventArgs afterExpandEvent	= new NodeEventArgs( this );

				// call either AfterExpand or AfterCollapse
				//
				if ( value )
					this.owningControl.FireEvent( TreeEventIds.AfterExpand, afterExpandEvent );
				else
					this.owningControl.FireEvent( TreeEventIds.AfterCollapse, afterExpandEvent );

				if ( notify )
					this.owningControl.AccessibilityNotifyClientsInternal(AccessibleEvents.StateChange, this.VisibleIndex);
			}
		}
		#endregion internalExpand

		#region IsRootLevelNode
		
		/// <summary>
		/// Returns True if this node has no parent node. Basically this is a node that is located at the root of the tree.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_UltraTreeNode_P_IsRootLevelNode")]
		[Browsable( false )]
		public bool IsRootLevelNode
		{ 
			get
			{
				if ( this.parent == null ) 
					return true;
				else
					return false;
			}
		}
		#endregion IsRootLevelNode
		#region HasExpansionIndicator
		/// <summary>
		/// Returns true if this node has expansion indicator.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_UltraTreeNode_P_HasExpansionIndicator")]
		[Browsable( false )]
		public bool HasExpansionIndicator 
		{
			get
			{
				ShowExpansionIndicator show = this.ShowExpansionIndicatorResolved;
				
				if ( show == ShowExpansionIndicator.Never )
					return false;
				
				if ( show == ShowExpansionIndicator.Always )
					return true;

				// Under CheckOnExpand, a collapsed node shows the indicator until an expand finds
				// it has no child nodes. An expanded node shows it only when it has visible child
				// nodes.
				if ( show == ShowExpansionIndicator.CheckOnExpand && ! this.expanded && !this.forceSuppressionOfExpansionIndicator )
					return true;

				// For CheckOnDisplay, the default, the indicator depends on having at least one
				// visible child node.
				return this.HasVisibleNodes;
			}
		}
		#endregion HasExpansionIndicator
		#region ImageSizeResolved
		/// <summary>
		/// Returns the Width and height of the current image
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_UltraTreeNode_P_ImageSizeResolved")]
		[Browsable( false )]
		public Size ImageSizeResolved
		{
			get
			{
				// if no space is reserved for images and the node has no image,
				// there is no image size
				if ( !this.ReserveImageSpaceResolved && !this.GetImage() )
					return Size.Empty;

				// if a override object exists and it has an ImageSize defined
				// use it 
				if ( this.HasOverride && this.overrideObj.ShouldSerializeImageSize() )
					return this.overrideObj.ImageSize;

				// if the parents nodes exist and its override object exists
				// and its ImageSize is defined, use it
				Override nodesOverride = this.GetNodesOverride();

				if ( nodesOverride != null && nodesOverride.ShouldSerializeImageSize() )
					return nodesOverride.ImageSize;

				if ( null != this.owningControl &&
					this.owningControl.HasNodeLevelOverride( this.level ) &&
					this.owningControl.NodeLevelOverrides[ level ].ShouldSerializeImageSize() )
					return this.owningControl.NodeLevelOverrides[ level ].ImageSize;

				// if the owning control has an override, and it has an 
				// ImageSize defined, use it
				if ( null != this.owningControl && this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeImageSize() )
					return this.owningControl.Override.ImageSize;

				// When space is reserved and no Override gives an ImageSize, 16 by 16 is used,
				// even when the node has no image.
				if ( this.ReserveImageSpaceResolved )
					return new Size( 16, 16 );

				if ( this.GetImage() )
					return new Size( this.Image.Width, this.Image.Height );

				return Size.Empty;
			}
		}
		#endregion ImageSizeResolved
		#region GetImage

		private bool GetImage()
		{
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.Image |
				AppearancePropFlags.ImageBackground;
			this.ResolveAppearance( ref appData, ref flags );

			// Without a tree there is no image list to resolve against, so the node has no image.
			if ( appData.Image != null && this.owningControl != null )
			{
				// Store whether the image is from an image list.
				if ( appData.Image is Image )
					this.isImageFromImageList = false;
				else
					this.isImageFromImageList = true;

				this.image = appData.GetImage( this.owningControl.ImageList );

				return this.image != null;
			}

			this.image = null;
			return false;
		}
		#endregion GetImage
		#region HasImage

		/// <summary>
		/// Returns true if the node has an image.
		/// </summary>
		internal bool HasImage
		{
			get
			{
				return this.GetImage();
			}
		}
		#endregion HasImage
		#region Image

		/// <summary>
		/// Returns the current image of the node.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal Image Image
		{
			get
			{
				// When the node has no image, the cache stays null and the appearance is resolved
				// again on every read.
				if ( this.image == null )
					this.GetImage();

				return this.image;
			}
		}
		#endregion Image
		#region ImageSize
		#region Private
		/// <summary>
		/// Returns the Width and height of the current image
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		internal Size ImageSize
		{
			get
			{
				return new Size( this.imageWidth, this.imageHeight );
			}
		}
		#endregion Private
		#endregion ImageSize
		#region TextWidth
			
		/// <summary>
		/// Returns the cumulative width in pixels of the left and right images as well as the 
		/// edges of the text.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_UltraTreeNode_P_TextWidth")]
		[Browsable( false )]
		public int TextWidth
		{	
			get
			{
				return textWidth;
			}
		}
		#endregion TextWidth
		#region SetLevel
		/// <summary>
		/// Used internally by the UltraTreeNode to tell its children
		/// what their level is. The level is based on their position
		/// in the UltraTreeNode's Nodes collection
		/// </summary>
		internal void SetLevel( int level )
		{
			this.level = level;			
		}
		#endregion SetLevel

		#region Level
			
		/// <summary>
		/// Returns a value indicating the Level of this node in the treeview
		/// </summary>
		[LocalizedDescription("LD_UltraTreeNode_P_Level")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public int Level
		{	
			get
			{
				return this.level;
			}
		}
		#endregion Level

		#region NodeStyleResolved

		/// <summary>
		/// Returns a value indicating the currently effective style of the node determined by 
		/// the base NodeStyle, and NodeLevelOverride (based on the level of the node), as well
		/// as the override for this node (NodeOverride).
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraTreeNode_P_NodeStyleResolved")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public NodeStyle NodeStyleResolved
		{
			get
			{
				return this.GetNodeStyleResolved( true );
			}
		}

		#endregion NodeStyleResolved

		#endregion Methods

		#region Constructors

		/// <summary>
		/// Creates a new node with no key and no text.
		/// </summary>
		public UltraTreeNode( ) : this( null, null )
		{
		}

		/// <summary>
		/// Creates a new node with the specified key and text.
		/// </summary>
		/// <param name="key">The key of the node (may be null).</param>
		/// <param name="text">The text displayed by the node.</param>
		public UltraTreeNode( string key, string text )
		{
			// A null key leaves Key unset.
			if ( null != key )
				this.Key = key;

			this.text = text;
		}

		/// <summary>
		/// Deserialization constructor: restores the state written by <see cref="GetObjectData"/>.
		/// </summary>
		protected UltraTreeNode( SerializationInfo info, StreamingContext context )
		{
			// Entries that are absent keep the field initialisers, which match the defaults
			// GetObjectData leaves unwritten. Unknown entry names are ignored.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Key":
						this.Key = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "Text":
						this.text = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "Expanded":
						this.expanded = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), false );
						break;
					case "CheckedState":
						this.checkState = (CheckState)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( CheckState ), CheckState.Unchecked );
						break;
					case "Enabled":
						this.enabled = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), true );
						break;
					case "Visible":
						this.visible = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), true );
						break;
					case "Override":
						this.Override = (Override)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Override ), null );
						break;
					case "CellValues":
						this.cellValues = (System.Collections.Hashtable)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( System.Collections.Hashtable ), null );
						break;
					case "Nodes":
						// Child nodes are only held here. OnDeserialization adds them once the
						// whole graph exists.
						this.deserializedNodes = (TreeNodesCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( TreeNodesCollection ), null );
						break;
					case "Selected":
						// Only the presence of the entry matters. The node becomes selected when
						// InitializeOwner gives it a tree.
						this.deserializedSelected = true;
						break;
					case "LeftImages":
						this.leftImages = (ImagesCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( ImagesCollection ), null );
						this.leftImages.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
					case "LeftImagesAlignment":
						this.leftImagesAlignment = (VAlign)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( VAlign ), VAlign.Middle );
						break;
					case "RightImages":
						this.rightImages = (ImagesCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( ImagesCollection ), null );
						this.rightImages.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
					case "RightImagesAlignment":
						this.rightImagesAlignment = (VAlign)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( VAlign ), VAlign.Middle );
						break;
					case "Tag":
						this.DeserializeTag( info, entry.Name );
						break;
				}
			}
		}

		#endregion Constructors

		#region ISerializable

		/// <summary>
		/// Writes the node's key, text, state, selection, images, override, cell values and child nodes.
		/// </summary>
		[SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Only values that differ from the defaults are written. A null or empty key, a null
			// text and an unexpanded, enabled, visible node add no entries.
			if ( null != this.Key && this.Key.Length > 0 )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Key", this.Key );

			if ( null != this.text )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Text", this.text );

			if ( this.expanded )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Expanded", this.expanded );

			// an option button's state is its collection's checked index
			if ( this.CheckedState != CheckState.Unchecked )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CheckedState", this.checkState );

			if ( !this.enabled )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Enabled", this.enabled );

			if ( !this.visible )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Visible", this.visible );

			if ( this.ShouldSerializeOverride( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Override", this.overrideObj );

			// keyed by the columns, which the tree's column settings carry in the same graph
			if ( this.ShouldSerializeCellValues( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CellValues", this.cellValues );

			if ( this.ShouldSerializeSelected( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Selected", true );

			if ( this.ShouldSerializeLeftImages( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "LeftImages", this.leftImages );

			if ( this.ShouldSerializeLeftImagesAlignment( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "LeftImagesAlignment", this.leftImagesAlignment );

			if ( this.ShouldSerializeRightImages( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "RightImages", this.rightImages );

			if ( this.ShouldSerializeRightImagesAlignment( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "RightImagesAlignment", this.rightImagesAlignment );

			// the child collection with its Override and Tag
			if ( null != this.nodes )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Nodes", this.nodes );

			if ( this.ShouldSerializeTag( ) )
				this.SerializeTag( info );
		}

		#endregion ISerializable

		#region IDeserializationCallback

		/// <summary>
		/// Adds the child nodes read by the deserialization constructor once the whole graph is deserialized.
		/// </summary>
		public virtual void OnDeserialization( object sender )
		{
			TreeNodesCollection childNodes = this.deserializedNodes;

			if ( null == childNodes )
				return;

			// The field is cleared before the nodes are added, so a second callback adds nothing.
			this.deserializedNodes = null;
			this.Nodes.TakeFrom( childNodes );
		}

		#endregion IDeserializationCallback

		#region IComparable

		/// <summary>
		/// Compares the text of this node with the text of another node.
		/// </summary>
		public virtual int CompareTo( object obj )
		{
			UltraTreeNode node = obj as UltraTreeNode;

			// Anything that is not a node sorts before this one, so this node compares as greater.
			if ( null == node )
				return 1;

			// The comparison is culture-sensitive, and a null text compares as an empty string.
			return string.Compare( this.Text, node.Text, StringComparison.CurrentCulture );
		}

		#endregion IComparable

		#region Node Properties

		#region Text

		/// <summary>
		/// Returns/sets the text displayed by the node.
		/// </summary>
		[LocalizedDescription("LD_UltraTreeNode_P_Text")]
		[LocalizedCategory("LC_Appearance")]
		public string Text
		{
			get
			{
				// A null text is kept as null, but reads return an empty string.
				return null != this.text ? this.text : string.Empty;
			}
			set
			{
				// A remeasure is requested only when the text changes. Assigning an empty string
				// over a null text counts as a change.
				if ( this.text != value )
				{
					this.text = value;
					this.RecalcSize = true;
				}
			}
		}

		#endregion Text

		#region TextToRender

		internal string TextToRender
		{
			get { return this.Text; }
		}

		#endregion TextToRender

		#region Nodes

		/// <summary>
		/// Returns the collection of the child nodes of this node.
		/// </summary>
		[LocalizedDescription("LD_UltraTreeNode_P_Nodes")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public TreeNodesCollection Nodes
		{
			get
			{
				if ( null == this.nodes )
				{
					// The collection is created on first access. HasNodes and HasVisibleNodes read
					// the field and never create it.
					this.nodes = new TreeNodesCollection( this );
					this.nodes.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.nodes;
			}
		}

		#endregion Nodes

		#region HasNodes

		/// <summary>
		/// Returns true if the node has at least one child node.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasNodes
		{
			get { return null != this.nodes && this.nodes.Count > 0; }
		}

		#endregion HasNodes

		#region HasVisibleNodes

		/// <summary>
		/// Returns true if at least one child node is visible.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasVisibleNodes
		{
			get
			{
				if ( null == this.nodes )
					return false;

				for ( int i = 0; i < this.nodes.Count; i++ )
				{
					if ( this.nodes.GetNodeWithoutVerification( i ).visible )
						return true;
				}

				return false;
			}
		}

		#endregion HasVisibleNodes

		#region Control

		/// <summary>
		/// Returns the tree that the node belongs to, or null.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTree Control
		{
			get { return this.owningControl; }
		}

		#endregion Control

		#region Index

		/// <summary>
		/// Returns the position of the node in its collection, or -1.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int Index
		{
			get
			{
				TreeNodesCollection collection = this.parentCollection;

				// A node that is in no collection has index -1.
				if ( null == collection )
					return -1;

				// The cached index is trusted only while it is in range and the collection still
				// holds this node at that position. Otherwise the collection is searched and the
				// result is cached again.
				int index = this.cachedIndex;

				if ( index >= 0 && index < collection.Count && collection.GetNodeWithoutVerification( index ) == this )
					return index;

				this.cachedIndex = collection.IndexOf( this );

				return this.cachedIndex;
			}
		}

		#endregion Index

		#region VisibleResolved

		/// <summary>
		/// Returns true if the node and all its ancestors are visible and its ancestors are expanded.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool VisibleResolved
		{
			get
			{
				if ( !this.visible )
					return false;

				for ( UltraTreeNode node = this.parent; null != node; node = node.parent )
				{
					// An ancestor that is hidden or collapsed hides this node. A root-level node
					// depends only on its own flag.
					if ( !node.visible || !node.expanded )
						return false;
				}

				return true;
			}
		}

		#endregion VisibleResolved

		#region VisibleIndex

		/// <summary>
		/// Returns the position of the node among the visible nodes of its tree, or -1.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int VisibleIndex
		{
			get
			{
				if ( null == this.owningControl )
					return -1;

				return this.owningControl.VisibleNodesManager.GetVisibleIndex( this );
			}
		}

		#endregion VisibleIndex

		#region IsActive

		/// <summary>
		/// Returns true if the node is the active node of its tree.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsActive
		{
			get { return null != this.owningControl && this.owningControl.ActiveNode == this; }
		}

		#endregion IsActive

		#region DataKey

		/// <summary>
		/// Returns/sets a value that identifies the data the node represents.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public object DataKey
		{
			get { return this.dataKey; }
			set { this.dataKey = value; }
		}

		#endregion DataKey

		#region Size

		/// <summary>
		/// Returns the size of the node, calculated when the tree's metrics changed.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Size Size
		{
			get
			{
				int height;
				int width;

				// The node is remeasured only when its metrics are stale. The size field is then
				// read.
				this.CalcItemSizeInternal( out height, out width );

				return this.size;
			}
		}

		#endregion Size

		#region RecalcSize

		internal bool RecalcSize
		{
			set
			{
				// Assigning false does nothing. Only a pending remeasure can be requested, never
				// cancelled.
				if ( !value )
					return;

				// a metrics version no tree has makes CalcItemSizeInternal measure again
				this.metricsVersion = int.MinValue;

				if ( null != this.owningControl && null != this.owningControl.UIElement )
					this.owningControl.UIElement.DirtyChildElements( );
			}
		}

		#endregion RecalcSize

		/// <summary>
		/// The Override, images or child nodes changed: the node measures again and tells its collection.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Any change to the Override, the images or the child nodes remeasures the node and
			// passes the original change on to the collection.
			this.RecalcSize = true;
			this.NotifyPropChange( propChange.PropId, propChange );
		}

		#region UIElement

		/// <summary>
		/// Returns the element that currently displays the node, or null.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public TreeNodeUIElement UIElement
		{
			get
			{
				if ( null == this.owningControl || null == this.owningControl.UIElement )
					return null;

				return this.owningControl.UIElement.GetDescendant( typeof( TreeNodeUIElement ), this ) as TreeNodeUIElement;
			}
		}

		#endregion UIElement

		#region Bounds

		/// <summary>
		/// Returns the rectangle of the node in client coordinates: where it is displayed, or, when it is
		/// scrolled out of view, where it would be (empty when the node is not visible in a tree).
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Rectangle Bounds
		{
			get
			{
				TreeNodeUIElement element = this.UIElement;
				return null != element ? element.Rect : this.NodeRect;
			}
		}

		// The node's own extent (indent and selectable area), displayed or not.
		internal Rectangle NodeRect
		{
			get
			{
				UltraTree tree = this.owningControl;

				// A node that is not in a tree's visible list, or a tree with no top node, gives
				// an empty rectangle.
				if ( null == tree || this.VisibleIndex < 0 || null == tree.TopNode )
					return Rectangle.Empty;

				Rectangle viewableArea = tree.ViewableArea;
				// The position is measured from the top node, which can be negative for a node
				// above it. For example, a viewable area starting at top 10, a node OverallTop of
				// 200 and a top node OverallTop of 150 give top = 10 + 200 - 150 = 60.
				int top = viewableArea.Top + this.OverallTop - tree.TopNode.OverallTop;
				// For example, a viewable left of 0, an OverallLeft of 40 and a horizontal scroll
				// position of 15 give left = 0 + 40 - 15 = 25.
				int left = viewableArea.Left + this.OverallLeft - tree.GetScrollPosition( ScrollBarType.horizontal );

				return new Rectangle( left, top, this.Size.Width, this.ItemHeightResolved );
			}
		}

		#endregion Bounds

		#region TextRectangle

		internal Rectangle TextRectangle
		{
			get { return this.textRectangle; }
			set { this.textRectangle = value; }
		}

		#endregion TextRectangle

		#region BorderStyleNodeResolved

		internal UIElementBorderStyle BorderStyleNodeResolved
		{
			get
			{
				// the Vista style draws a (rounded) border around hot tracked and selected nodes
				if ( null != this.owningControl && this.owningControl.DisplayStyleResolved == UltraTreeDisplayStyle.WindowsVista )
					return UIElementBorderStyle.Solid;

				return UIElementBorderStyle.None;
			}
		}

		#endregion BorderStyleNodeResolved

		#region MultilineResolved / MaxLabelWidthResolved / MaxLabelHeightResolved

		// no setting of the library limits or wraps the node text
		internal bool MultilineResolved
		{
			// A line break in the text is the only thing that makes a node multiline.
			get { return null != this.text && this.text.IndexOf( '\n' ) >= 0; }
		}

		internal int MaxLabelWidthResolved
		{
			get { return 0; }
		}

		internal int MaxLabelHeightResolved
		{
			get { return 0; }
		}

		#endregion MultilineResolved / MaxLabelWidthResolved / MaxLabelHeightResolved

		#region Node Style

		internal bool IsStyleCheckBox
		{
			get
			{
				NodeStyle style = this.NodeStyleResolved;

				return style == NodeStyle.CheckBox || style == NodeStyle.CheckBoxTriState || style == NodeStyle.SynchronizedCheckBox;
			}
		}

		internal bool IsTriStateCheckBox
		{
			get { return this.NodeStyleResolved == NodeStyle.CheckBoxTriState; }
		}

		internal bool IsStyleOptionButton
		{
			get { return this.NodeStyleResolved == NodeStyle.OptionButton; }
		}

		/// <summary>
		/// The style is resolved without recording it, so this check leaves lastNodeStyleResolved
		/// unchanged.
		/// </summary>
		internal bool IsSynchronizedCheckBox
		{
			get { return this.GetNodeStyleResolved( false ) == NodeStyle.SynchronizedCheckBox; }
		}

		internal NodeStyle GetNodeStyleResolved( bool recordStyle )
		{
			// Only NodeStyleResolved records the style it returns.
			NodeStyle style = this.CalculateNodeStyleResolved( );

			if ( recordStyle )
				this.lastNodeStyleResolved = style;

			return style;
		}

		#endregion Node Style

		#region Override Resolution

		// the Overrides that apply to the node, nearest first: the node's own, its collection's,
		// the tree's one for the node's level and the tree's
		private List<Override> GetResolutionOverrides( )
		{
			// A new list is built on every call, in the same nearest-first order the appearance
			// merges use.
			List<Override> overrides = new List<Override>( 4 );

			if ( this.HasOverride )
				overrides.Add( this.overrideObj );

			Override nodesOverride = this.GetNodesOverride( );

			if ( null != nodesOverride )
				overrides.Add( nodesOverride );

			if ( null != this.owningControl )
			{
				if ( this.owningControl.HasNodeLevelOverride( this.level ) )
					overrides.Add( this.owningControl.NodeLevelOverrides[ this.level ] );

				if ( this.owningControl.HasOverride )
					overrides.Add( this.owningControl.Override );
			}

			return overrides;
		}

		internal SelectType SelectionTypeResolved
		{
			get
			{
				// The first Override that explicitly sets a non-Default value wins. If none does,
				// Single is used.
				foreach ( Override overrideObj in this.GetResolutionOverrides( ) )
				{
					if ( overrideObj.ShouldSerializeSelectionType( ) && overrideObj.SelectionType != SelectType.Default )
						return overrideObj.SelectionType;
				}

				return SelectType.Single;
			}
		}

		internal ShowExpansionIndicator ShowExpansionIndicatorResolved
		{
			get
			{
				foreach ( Override overrideObj in this.GetResolutionOverrides( ) )
				{
					if ( overrideObj.ShouldSerializeShowExpansionIndicator( ) && overrideObj.ShowExpansionIndicator != ShowExpansionIndicator.Default )
						return overrideObj.ShowExpansionIndicator;
				}

				// If no Override sets the indicator mode, CheckOnDisplay applies.
				return ShowExpansionIndicator.CheckOnDisplay;
			}
		}

		#endregion Override Resolution

		#region HasExpandedNodeAppearance

		internal bool HasExpandedNodeAppearance
		{
			get { return this.GetResolutionOverrides( ).Exists( o => o.HasExpandedNodeAppearance ); }
		}

		#endregion HasExpandedNodeAppearance

		#region HasSelectedNodeAppearance

		internal bool HasSelectedNodeAppearance
		{
			get { return this.GetResolutionOverrides( ).Exists( o => o.HasSelectedNodeAppearance ); }
		}

		#endregion HasSelectedNodeAppearance

		#region Columns

		// every node holds cells of the tree's root column set; the views other than Standard show them
		internal UltraTreeColumnSet DataColumnSetResolved
		{
			get
			{
				UltraTree tree = this.owningControl;

				return null != tree && tree.ColumnSettings.HasRootColumnSet ? tree.ColumnSettings.RootColumnSet : null;
			}
		}

		internal UltraTreeColumnSet DisplayColumnSetResolved
		{
			get { return null != this.owningControl && this.owningControl.ViewStyleResolved != ViewStyle.Standard ? this.DataColumnSetResolved : null; }
		}

		internal bool ShowColumnsResolved
		{
			get { return null != this.DisplayColumnSetResolved; }
		}

		internal TreeColumnsCollection DataColumns
		{
			get
			{
				UltraTreeColumnSet columnSet = this.DataColumnSetResolved;

				return null != columnSet ? columnSet.Columns : null;
			}
		}

		internal bool DisplaysHeaderArea
		{
			get
			{
				// In the Outlook Express view only root-level nodes show headers. Otherwise the
				// first visible node of each collection shows them, and a node in no collection
				// always does.
				if ( !this.ShowColumnsResolved || ( this.owningControl.IsViewStyleOutlookExpress && null != this.parent ) )
					return false;

				// the first visible node of a collection shows the column headers
				TreeNodesCollection collection = this.parentCollection;

				if ( null == collection )
					return true;

				for ( int i = 0; i < collection.Count; i++ )
				{
					UltraTreeNode node = collection.GetNodeWithoutVerification( i );

					if ( node.visible )
						return node == this;
				}

				return false;
			}
		}

		/// <summary>
		/// Returns the cells of the node.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public TreeNodeCellsCollection Cells
		{
			get
			{
				if ( null == this.cells )
					this.cells = new TreeNodeCellsCollection( this );

				return this.cells;
			}
		}

		internal System.Collections.Hashtable CellValues
		{
			get
			{
				if ( null == this.cellValues )
					this.cellValues = new System.Collections.Hashtable( );

				return this.cellValues;
			}
		}

		internal System.Collections.Hashtable PendingCellValues
		{
			get
			{
				if ( null == this.pendingCellValues )
					this.pendingCellValues = new System.Collections.Hashtable( );

				return this.pendingCellValues;
			}
		}

		internal object GetCellValue( UltraTreeNodeColumn column )
		{
			this.VerifyCachedCellValues( );

			// a clone holds its source's values by column key (InitializeFrom) until its own columns read them
			object clonedValue;
			// A clone holds its source's values by column key. Each value is moved into CellValues
			// under the column object the first time that column reads it.
			if ( null != column && null != column.Key && null != this.clonedCellValues && this.clonedCellValues.TryGetValue( column.Key, out clonedValue ) )
			{
				this.clonedCellValues.Remove( column.Key );
				this.CellValues[ column ] = clonedValue;
			}

			if ( null == column || null == this.cellValues )
				return null;

			// Values are looked up by column object first, then by column key. The Hashtable
			// indexer returns null when the key is missing.
			if ( this.cellValues.Contains( column ) )
				return this.cellValues[ column ];

			// values read before the columns existed are keyed by the column key
			return null != column.Key ? this.cellValues[ column.Key ] : null;
		}

		internal UltraTreeNodeColumn GetDataColumnFromDisplayColumn( UltraTreeNodeColumn column )
		{
			return this.MapColumn( column, this.DataColumnSetResolved );
		}

		internal UltraTreeNodeColumn GetDisplayColumnFromDataColumn( UltraTreeNodeColumn column )
		{
			return this.MapColumn( column, this.DisplayColumnSetResolved );
		}

		private UltraTreeNodeColumn MapColumn( UltraTreeNodeColumn column, UltraTreeColumnSet columnSet )
		{
			// A column that already belongs to the target set is returned unchanged. Otherwise the
			// columns are matched by key, ignoring case, and null is returned when no key matches.
			if ( null == column || null == columnSet || column.ColumnSet == columnSet )
				return column;

			// columns of different column sets correspond by key
			TreeColumnsCollection columns = columnSet.Columns;

			for ( int i = 0; i < columns.Count; i++ )
			{
				if ( string.Equals( columns[ i ].Key, column.Key, StringComparison.OrdinalIgnoreCase ) )
					return columns[ i ];
			}

			return null;
		}

		internal EmbeddableEditorBase EditorResolved
		{
			get { return null; }
		}

		internal bool UseEditorResolved
		{
			// EditorResolved always returns null, so this is always false.
			get { return null != this.EditorResolved; }
		}

		internal ColumnHeaderAreaUIElement GetColumnHeaderAreaUIElement( )
		{
			UIElement nodeElement = this.UIElement;

			if ( null == nodeElement || !this.DisplaysHeaderArea )
				return null;

			// The header area is looked up under the client area that contains the node element,
			// keyed by this node.
			UIElement clientArea = nodeElement.GetAncestor( typeof( NodeClientAreaUIElement ) );

			return null != clientArea ? clientArea.GetDescendant( typeof( ColumnHeaderAreaUIElement ), this ) as ColumnHeaderAreaUIElement : null;
		}

		internal void OnCellMouseDown( CellMouseDownInfo info )
		{
			// a mouse down on a cell activates its node
			if ( null != this.owningControl && this.EnabledResolved )
				this.owningControl.SetActiveNode( this );
		}

		#endregion Columns

		#endregion Node Properties

		#region Node Methods

		#region GetNodesOverride

		internal Override GetNodesOverride( )
		{
			TreeNodesCollection collection = this.parentCollection;

			return null != collection && collection.HasOverride ? collection.Override : null;
		}

		#endregion GetNodesOverride

		#region IsAncestorOf

		/// <summary>
		/// Returns true if this node is an ancestor of the specified node.
		/// </summary>
		public bool IsAncestorOf( UltraTreeNode node )
		{
			// The search starts at the node's parent, so a node is never its own ancestor. A null
			// node gives false.
			for ( UltraTreeNode ancestor = null != node ? node.parent : null; null != ancestor; ancestor = ancestor.parent )
			{
				if ( ancestor == this )
					return true;
			}

			return false;
		}

		#endregion IsAncestorOf

		#region IsBound

		// the tree has no data source, so no node is bound
		internal bool IsBound( )
		{
			return false;
		}

		#endregion IsBound

		#region EndEdit

		/// <summary>
		/// Ends the editing of the node's text.
		/// </summary>
		/// <param name="cancel">True to discard the edit.</param>
		public void EndEdit( bool cancel )
		{
			if ( !this.editing )
				return;

			this.editing = false;
			this.constrainedTextSize = Size.Empty;
			this.RecalcSize = true;
		}

		#endregion EndEdit

		#region CanBeSelected

		internal void CanBeSelected( bool checkVisible )
		{
			// A node outside a tree, a disabled node or (when asked) a node that is not visible
			// cannot be selected. The result is stored in cachedCanBeSelected, not returned.
			if ( null == this.owningControl || !this.EnabledResolved || ( checkVisible && !this.VisibleResolved ) )
			{
				this.cachedCanBeSelected = CanBeSelectedType.No;
				return;
			}

			switch ( this.SelectionTypeResolved )
			{
				case SelectType.None:
					this.cachedCanBeSelected = CanBeSelectedType.No;
					break;
				case SelectType.Extended:
				case SelectType.ExtendedAutoDrag:
					this.cachedCanBeSelected = CanBeSelectedType.Extended;
					break;
				// The default branch also covers Single and every other selection type that is not
				// None or Extended.
				default:
					this.cachedCanBeSelected = CanBeSelectedType.Single;
					break;
			}
		}

		#endregion CanBeSelected

		#region ResolveAppearance

		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isActive, bool isSelected, bool isExpanded )
		{
			List<Override> overrides = this.GetResolutionOverrides( );

			// state appearances first (the nearest Override wins), then the selection colours, then the plain node appearance
			if ( isSelected )
			{
				foreach ( Override overrideObj in overrides )
				{
					if ( overrideObj.HasSelectedNodeAppearance )
						overrideObj.SelectedNodeAppearance.MergeData( ref appData, ref requestedProps );
				}
			}

			if ( isActive )
			{
				foreach ( Override overrideObj in overrides )
				{
					if ( overrideObj.HasActiveNodeAppearance )
						overrideObj.ActiveNodeAppearance.MergeData( ref appData, ref requestedProps );
				}
			}

			if ( isHotTracking )
				this.ResolveHotTrackingNodeAppearance( ref appData, ref requestedProps );

			if ( isExpanded )
				this.ResolveExpandedNodeAppearance( ref appData, ref requestedProps );

			// In the Vista style, a selected node takes one shared gradient appearance that fills
			// only properties still unset. Other styles fall back to the system highlight colours.
			if ( isSelected && null != this.owningControl && this.owningControl.DisplayStyleResolved == UltraTreeDisplayStyle.WindowsVista )
				UltraTreeNode.vistaSelectedAppearance.MergeData( ref appData, ref requestedProps );
			else if ( isSelected )
			{
				if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					appData.BackColor = SystemColors.Highlight;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					appData.ForeColor = SystemColors.HighlightText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			foreach ( Override overrideObj in overrides )
			{
				if ( overrideObj.HasNodeAppearance )
					overrideObj.NodeAppearance.MergeData( ref appData, ref requestedProps );
			}

			// Grey text applies to a disabled node only when no appearance set ForeColor, so a
			// NodeAppearance fore colour wins over it.
			if ( !this.EnabledResolved && ( requestedProps & AppearancePropFlags.ForeColor ) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = SystemColors.GrayText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		private static readonly Infragistics.Win.Appearance vistaSelectedAppearance = new Infragistics.Win.Appearance { BackColor = WindowsVistaColorTable.Colors.TreeNodeSelectedBackColorLight, BackColor2 = WindowsVistaColorTable.Colors.TreeNodeSelectedBackColorDark,
			BackGradientStyle = GradientStyle.Vertical, BorderColor = WindowsVistaColorTable.Colors.TreeNodeSelectedBorderColorOuter, BorderColor2 = WindowsVistaColorTable.Colors.TreeNodeSelectedBorderColorInner };

		internal void ResolveLabelEditAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// the edited text is shown without hot tracking or selection colours
			this.ResolveAppearance( ref appData, ref requestedProps, false, true, false, this.expanded );
		}

		#endregion ResolveAppearance

		#region CalcAllDescendantsRightExtent

		// the right edge of the node's displayed descendants that lies furthest right
		internal void CalcAllDescendantsRightExtent( ref int rightExtent )
		{
			// The extent only grows, so the caller sets its starting value. A collapsed node
			// contributes nothing for its descendants.
			if ( null == this.nodes || !this.expanded )
				return;

			for ( int i = 0; i < this.nodes.Count; i++ )
			{
				UltraTreeNode node = this.nodes.GetNodeWithoutVerification( i );

				// A hidden node is skipped together with its whole subtree.
				if ( !node.visible )
					continue;

				// The maximum is kept, so the order of the child nodes does not matter.
				rightExtent = Math.Max( rightExtent, node.NodeRect.Right );
				node.CalcAllDescendantsRightExtent( ref rightExtent );
			}
		}

		#endregion CalcAllDescendantsRightExtent

		#region BringIntoView

		/// <summary>
		/// Expands the ancestors of the node and scrolls the node into view.
		/// </summary>
		public void BringIntoView( )
		{
			this.BringIntoView( false );
		}

		/// <summary>
		/// Expands the ancestors of the node and scrolls the node (and optionally its child nodes) into view.
		/// </summary>
		/// <param name="includeChildNodes">True to bring the child nodes into view as well.</param>
		public void BringIntoView( bool includeChildNodes )
		{
			this.BringIntoViewHelper( includeChildNodes, true, true, false, false );
		}

		internal void BringIntoViewHelper( bool includeChildNodes, bool includeHorizontal, bool includeVertical, bool leftOnly, bool processingPending )
		{
			UltraTree tree = this.owningControl;

			if ( null == tree )
				return;

			for ( UltraTreeNode ancestor = this.parent; null != ancestor; ancestor = ancestor.parent )
			{
				// Ancestors are expanded before any deferral, so this happens even while the tree
				// is not updating. A BeforeExpand handler can cancel an expansion.
				if ( !ancestor.expanded )
					ancestor.Expanded = true;
			}

			// while the tree is not updating its display, scroll when it updates again
			if ( tree.IsUpdating && !processingPending )
			{
				tree.SetPendingBringIntoViewInfo( this, includeChildNodes, includeHorizontal, includeVertical, leftOnly );
				return;
			}

			tree.ScrollbarControl.Recalc( );
			if ( includeVertical )
				tree.ScrollNodeIntoView( this, includeChildNodes );

			// Horizontal scrolling is skipped when the node has no bounds.
			if ( includeHorizontal && null != tree.ScrollbarControl && !this.Bounds.IsEmpty )
				tree.StartHorizontalScrollAnimationTimer( this.CalcTargetHorizontalScrollPosition( leftOnly, includeChildNodes ) );
		}

		#endregion BringIntoView

		internal void ShowToolTip( Rectangle rect )
		{
			this.owningControl.toolTip.ToolTipText = this.Text;
			if ( UltraTreeDisplayStyle.WindowsVista == this.owningControl.DisplayStyleResolved )
				this.ShowToolTipWindowsVista( rect, short.MaxValue, rect.Location );
			else
				this.ShowToolTipStandard( rect, short.MaxValue, rect.Location );
		}

		#region InitializeOwner

		// called by the collections when the node is added to or removed from them:
		// the node and its descendants take the tree and their levels
		internal void InitializeOwner( TreeNodesCollection collection, UltraTreeNode parentNode, UltraTree control, int level )
		{
			this.parentCollection = collection;
			this.parent = parentNode;
			// The node may now sit at another position or in another collection, so the cached
			// index is cleared and worked out again on the next Index read.
			this.cachedIndex = -1;
			this.InitializeOwner( control, level );
		}

		private void InitializeOwner( UltraTree control, int level )
		{
			this.owningControl = control;
			this.level = level;
			// The metrics version is reset so the node is measured again with the new tree's
			// metrics.
			this.metricsVersion = int.MinValue;
			this.handle = IntPtr.Zero;

			// A node that leaves a tree drops its selection flag directly, without selection
			// events. A node loaded as selected is selected through Selected only once it has a
			// tree, and only the first time.
			if ( null == control )
				this.selected = false;
			else if ( this.deserializedSelected )
			{
				// a loaded node that was saved selected is selected once it is in a tree
				this.deserializedSelected = false;
				this.Selected = true;
			}

			// Descendants take the same tree, each one level deeper. For example, a root node at
			// level 0 gives its children level 1 and its grandchildren level 2.
			if ( null != this.nodes )
			{
				for ( int i = 0; i < this.nodes.Count; i++ )
					this.nodes.GetNodeWithoutVerification( i ).InitializeOwner( control, level + 1 );
			}
		}

		internal void InitializeDefaultText( UltraTree control )
		{
			this.text = GetDefaultText( control );
		}

		#endregion InitializeOwner

		#endregion Node Methods

		#region UI Automation

		internal NodeUiaProviderStub GetUiaProviderStub( bool createIfNeeded = true )
		{
			// Passing false returns null when no stub was created yet.
			if ( null == this.uiaProviderStub && createIfNeeded )
				this.uiaProviderStub = new NodeUiaProviderStub( this );

			return this.uiaProviderStub;
		}

		internal ColumnHeaderAreaUiaProviderStub GetColumnHeaderAreaUiaProviderStub( )
		{
			if ( !this.DisplaysHeaderArea )
				return null;

			if ( null == this.columnHeaderAreaUiaProviderStub )
				this.columnHeaderAreaUiaProviderStub = new ColumnHeaderAreaUiaProviderStub( this );

			return this.columnHeaderAreaUiaProviderStub;
		}

		internal Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub GetHeaderUiaProviderStub( UltraTreeNodeColumn column, bool createIfNeeded )
		{
			if ( null == column )
				return null;

			if ( null == this.headerUiaProviderStubs )
			{
				if ( !createIfNeeded )
					return null;

				this.headerUiaProviderStubs = new Dictionary<UltraTreeNodeColumn, Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub>( );
			}

			Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub stub;

			// When the stub is missing and createIfNeeded is false, TryGetValue leaves stub null,
			// and null is returned.
			if ( !this.headerUiaProviderStubs.TryGetValue( column, out stub ) && createIfNeeded )
			{
				stub = new UltraTreeNodeCell.CellHeaderUiaProviderStub( this, column );
				this.headerUiaProviderStubs.Add( column, stub );
			}

			return stub;
		}

		#endregion UI Automation

		#region ColumnHeaderAreaUiaProviderStub

		internal partial class ColumnHeaderAreaUiaProviderStub
		{
			void System.Windows.Automation.Provider.IScrollItemProvider.ScrollIntoView( )
			{
				UltraTreeNode node = this.Node;

				if ( null != node.Control )
					node.Control.ScrollNodeIntoView( node, false );
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild( )
			{
				return this.GetFirstChildRowLayout( );
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild( )
			{
				return this.GetLastChildRowLayout( );
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren( Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub childStub, bool forward )
			{
				return this.NavigateChildrenRowLayout( childStub, forward );
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent( )
			{
				return this.Node.GetUiaProviderStub( ).Provider;
			}

			public override Rectangle GetBoundingRectangle( )
			{
				ColumnHeaderAreaUIElement element = this.GetColumnHeaderAreaUIElement( );

				// A header area that is not displayed, or whose control is gone, has empty bounds.
				// The bounds are returned in screen coordinates.
				if ( null == element || null == element.Control || element.Control.IsDisposed )
					return Rectangle.Empty;

				return element.Control.RectangleToScreen( element.DrawingRect );
			}

			public override System.Windows.Automation.ControlType GetControlType( )
			{
				return System.Windows.Automation.ControlType.Header;
			}
		}

		#endregion ColumnHeaderAreaUiaProviderStub

		#region BringIntoViewInfo

		/// <summary>
		/// This holds the arguments of BringIntoViewHelper so a deferred request can be carried out
		/// with the same options.
		/// </summary>
		internal class BringIntoViewInfo
		{
			internal BringIntoViewInfo( UltraTreeNode node, bool includeChildNodes, bool includeHorizontal, bool includeVertical, bool leftOnly )
			{
				this.node = node;
				this.includeChildNodes = includeChildNodes;
				this.includeHorizontal = includeHorizontal;
				this.includeVertical = includeVertical;
				this.leftOnly = leftOnly;
			}

			internal UltraTreeNode Node { get { return this.node; } }
			internal bool IncludeChildNodes { get { return this.includeChildNodes; } }
			internal bool IncludeHorizontal { get { return this.includeHorizontal; } }
			internal bool IncludeVertical { get { return this.includeVertical; } }
			internal bool LeftOnly { get { return this.leftOnly; } }

			private UltraTreeNode node;
			private bool includeChildNodes;
			private bool includeHorizontal;
			private bool includeVertical;
			private bool leftOnly;
		}

		#endregion BringIntoViewInfo

		#region Private Variables

		internal UltraTree owningControl;
		internal UltraTreeNode parent;
		internal TreeNodesCollection parentCollection;
		internal TreeNodesCollection nodes;
		/// <summary>
		/// -1 means the index is not known yet and Index must search the collection.
		/// </summary>
		private int cachedIndex = -1;
		private string text;
		private object dataKey;
		internal int level;
		internal bool expanded;
		internal bool visible = true;
		internal bool enabled = true;
		internal bool selected;
		internal bool editing;
		internal CheckState checkState = CheckState.Unchecked;
		internal Override overrideObj;
		internal CanBeSelectedType cachedCanBeSelected;
		internal NodeStyle lastNodeStyleResolved;
		internal bool forceSuppressionOfExpansionIndicator;
		internal IntPtr handle;
		internal Image image;
		internal bool isImageFromImageList;
		internal int imageHeight;
		internal int imageWidth;
		internal ImagesCollection leftImages;
		internal ImagesCollection rightImages;
		internal VAlign leftImagesAlignment = VAlign.Middle;
		internal VAlign rightImagesAlignment = VAlign.Middle;
		/// <summary>
		/// int.MinValue marks the node's metrics as stale.
		/// </summary>
		internal int metricsVersion = int.MinValue;
		internal Size size;
		internal Size constrainedTextSize;
		internal Size unconstrainedTextSize;
		internal Rectangle textRectangle;
		internal int textOffset;
		internal int textWidth;
		internal bool multilineCached;
		internal System.Collections.Hashtable cellValues;
		internal System.Collections.Hashtable pendingCellValues;
		internal System.Collections.Hashtable changedBoundCellsHash;
		internal Dictionary<string, object> clonedCellValues;
		internal int columnsCollectionVersion = -1;
		private TreeNodeCellsCollection cells;
		/// <summary>
		/// This holds the child nodes read during deserialization until OnDeserialization adds
		/// them.
		/// </summary>
		private TreeNodesCollection deserializedNodes;
		private bool deserializedSelected;
		private NodeUiaProviderStub uiaProviderStub;
		private ColumnHeaderAreaUiaProviderStub columnHeaderAreaUiaProviderStub;
		private Dictionary<UltraTreeNodeColumn, Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub> headerUiaProviderStubs;

		#endregion Private Variables
	}
}
