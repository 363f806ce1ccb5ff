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
	public partial class UltraTreeNode : KeyedSubObjectBase, ISerializable, ICloneable, IComparable, ISelectableItem, IDeserializationCallback
	{
		#region Methods

		#region ResolveHotTrackingNodeAppearance

		internal void ResolveHotTrackingNodeAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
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
			if ( !this.HasNodes ) return 0;

			int count = nodes.Count;
			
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
				if ( this.NodeStyleResolved == NodeStyle.OptionButton )
				{
					TreeNodesCollection nodes = this.ParentNodesCollection;

					if ( nodes != null )
						this.checkState = (CheckState)( nodes.CheckedOptionButtonIndex == this.Index ? 1 : 0 );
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

			if ( this.checkState != value )
			{
				BeforeCheckEventArgs e = new BeforeCheckEventArgs( this );
				e.NewValue  = value;
				CheckState prevVal = this.CheckedState;

				if ( null != this.owningControl)
					this.owningControl.FireEvent( TreeEventIds.BeforeCheck, e );
				
				if ( e.Cancel == true )
					return;

				if ( this.NodeStyleResolved == NodeStyle.OptionButton )
				{
					if ( null != this.ParentNodesCollection && this.checkState != e.NewValue )
					{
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
			this.internalExpand( value, true, true );
		}

		internal void internalExpand( bool value, bool notify, bool updateVisibleNodes )
		{
			if ( this.expanded != value )
			{
				VisibleNodesManager	manager =  this.owningControl != null ? this.owningControl.VisibleNodesManager : null;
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

				this.expanded = value;

				// The IsDirty property setter is also toggling some expensive cache clearing logic. 
				// This could be a lot of work if we are going to set this variable hundreds of times.
				bool bindingsChanged = false;

				if ( this.expanded )
				{
					TreeNodesCollection nodesToVerify = this.Nodes;

					int nodeCount = nodesToVerify.ListCount;
					nodesToVerify.VerifyBoundNodes();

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
					if (		this.UIElement != null
							&& !this.owningControl.dragInProgress
							&& manager.VisibleNodes.Count > 0
							&& this.ParentNodesCollection != null
							&& !this.ParentNodesCollection.IsVerifyBoundNodesInProgress )
					{
						if ( !manager.IsDirty )
						{
							visibleIndex = this.owningControl.TopNode.VisibleIndex;
							
							if ( updateVisibleNodes == true && bindingsChanged == false )
								manager.ProcessExpandedStateChanged( this, value );
							manager.VerifyTopNode( visibleIndex );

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
						((UIElement)this.owningControl.UIElement).DirtyChildElements();
				}

				if ( this.ShowExpansionIndicatorResolved == ShowExpansionIndicator.CheckOnExpand 
					&& count == 0 
					&& !this.HasNodes )
				{
					this.expanded = false;
					this.forceSuppresionOfExpansionIndicator = true;
					((UIElement)this.owningControl.UIElement).DirtyChildElements();
				}
				else
					this.forceSuppresionOfExpansionIndicator = false;

				if ( this.owningControl.HasOverride && this.owningControl.Override.HasExpandedNodeAppearance )
				{
					this.RecalcSize = true;
				}

				if ( notify )
					this.NotifyPropChange( PropertyIds.IsExpanded, null );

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

				if ( show == ShowExpansionIndicator.CheckOnExpand && ! this.expanded && !this.forceSuppresionOfExpansionIndicator )
					return true;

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
				NodeStyle style = this.GetNodeStyleResolved( true );
				return style;
			}
		}

		#endregion NodeStyleResolved

		#endregion Methods
	}
}
