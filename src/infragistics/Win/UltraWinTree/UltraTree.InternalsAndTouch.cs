using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using System.Collections;
using Infragistics.Win.Layout;

using System.ComponentModel.Design;
using System.Drawing.Design;
using Infragistics.Win.UltraWinTree.Design;
using System.Drawing.Printing;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A control that allows tree structured data to be displayed in a heirarchical fashion.
	/// </summary>
	/// <remarks>
	/// <p class="body">The UltraTree is comprised of a collection of nodes. The node collection is accessible through the <b>Nodes</b> property of the <b>UltraTree</b> and its <see cref="UltraTreeNode"/> objects. Nodes within the collection can contain sub-nodes which are themselves contained in their own <see cref="TreeNodesCollection"/>&#46;</p>
	/// <p class="body">The <b>Nodes</b> property of the <b>UltraTree</b> is used to add new Nodes to the tree. This is
	/// done by Calling the <b><see cref="TreeNodesCollection.Add()"/></b> method of the <b>Nodes</b> collection, which
	/// returns an <see cref="UltraTreeNode"/> which has been added to the control. Sub-nodes may be added to any <b>Node</b>
	/// by either calling the <b><see cref="TreeNodesCollection.Add()"/></b> method of that <b>Node's</b> <b><see cref="UltraTreeNode.Nodes"/></b> property or by using the <b><see cref="IList.Add"/></b> method of the <b>Nodes</b> class.</p>
	/// <p class="body">When adding a new node, it is important to reference the new node from within the <b><see cref="InitializeNode"/></b> event. This ensures that the node has been properly initialized before it is returned.</p>
	/// <p class="note"><b>Note</b>: The scrollbar control used in the UltraTree is the <see cref="UltraScrollBar"/>. Any style information which can be applied to the
	/// scrollbars will correspond to the settings found in the UltraScrollBar.</p>
	/// </remarks>
	public partial class UltraTree : UltraControlBase, IUltraLicensedComponent, ISelectionManager, ISupportInitialize, IScrollableControl, ISilentTextBoxOwner, IImageListProvider, ITreeDesignInfo, System.Configuration.IPersistComponentSettings, IValidatorClient, Infragistics.Win.Touch.IGestureConsumer
	{
		#region Private Variables

        #region Events

        private static readonly object EVENT_AFTERACTIVATE						= new object();
		private static readonly object EVENT_AFTERCHECK							= new object();
		private static readonly object EVENT_AFTERCOLLAPSE						= new object();
		private static readonly object EVENT_AFTEREXPAND						= new object();
		private static readonly object EVENT_AFTERLABELEDIT						= new object();
		private static readonly object EVENT_AFTERSELECT						= new object();
		private static readonly object EVENT_BEFOREACTIVATE						= new object();
		private static readonly object EVENT_AFTERDELETE						= new object();
		private static readonly object EVENT_BEFOREDELETE						= new object();
		private static readonly object EVENT_BEFORECHECK						= new object();
		private static readonly object EVENT_BEFORECOLLAPSE						= new object();
		private static readonly object EVENT_BEFORELABELEDIT					= new object();
		private static readonly object EVENT_BEFOREEXPAND						= new object();
		private static readonly object EVENT_BEFORESELECT						= new object();
		private static readonly object EVENT_SELECTIONDRAGSTART					= new object();
		private static readonly object EVENT_VALIDATELABELEDIT					= new object();
		private static readonly object EVENT_SCROLL								= new object();
		private static readonly object EVENT_BEFORECUT							= new object();
		private static readonly object EVENT_BEFORECOPY							= new object();
		private static readonly object EVENT_BEFOREPASTE						= new object();
		private static readonly object EVENT_AFTERCUT							= new object();
		private static readonly object EVENT_AFTERCOPY							= new object();
		private static readonly object EVENT_AFTERPASTE							= new object();
		private static readonly object EVENT_PASTEERROR							= new object();
		private static readonly object EVENT_AFTERNODELAYOUTITEMRESIZE			= new object();
		private static readonly object EVENT_AFTERSORTCHANGE					= new object();
		private static readonly object EVENT_BEFORENODELAYOUTITEMRESIZE			= new object();
		private static readonly object EVENT_BEFORESORTCHANGE					= new object();
		private static readonly object EVENT_INITIALIZEDATANODE					= new object();
		private static readonly object EVENT_BEFORENODESCOLLECTIONPOPULATED		= new object();
		private static readonly object EVENT_AFTERNODESCOLLECTIONPOPULATED		= new object();
		private static readonly object EVENT_COLUMNSETGENERATED					= new object();
		private static readonly object EVENT_BEFOREDATASOURCECHANGED			= new object();
		private static readonly object EVENT_BEFORECOLUMNMOVED					= new object();
		private static readonly object EVENT_AFTERCOLUMNMOVED					= new object();
		private static readonly object EVENT_BEFORENODELAYOUTITEMSPANRESIZE		= new object();
		private static readonly object EVENT_AFTERNODELAYOUTITEMSPANRESIZE		= new object();
		private static readonly object EVENT_BEFORECELLACTIVATE					= new object();
		private static readonly object EVENT_BEFORECELLDEACTIVATE				= new object();
		private static readonly object EVENT_AFTERCELLACTIVATE					= new object();
		private static readonly object EVENT_BEFORECELLENTEREDITMODE			= new object();
		private static readonly object EVENT_BEFORECELLEXITEDITMODE				= new object();
		private static readonly object EVENT_AFTERCELLENTEREDITMODE				= new object();
		private static readonly object EVENT_AFTERCELLEXITEDITMODE				= new object();
		private static readonly object EVENT_CELLVALUECHANGED					= new object();
		private static readonly object EVENT_DATAERROR							= new object();
		private static readonly object EVENT_CELLVALIDATIONERROR				= new object();
		private static readonly object EVENT_BEFORENODECANCELUPDATE				= new object();
		private static readonly object EVENT_AFTERNODECANCELUPDATE				= new object();
		private static readonly object EVENT_BEFORENODEUPDATE					= new object();
		private static readonly object EVENT_AFTERNODEUPDATE					= new object();
		private static readonly object EVENT_AFTERCHECKSYNCHRONIZATIONCOMPLETE  = new object();

		#endregion Events

		#region Default Appearances

		internal static readonly Color			defaultNodeConnectorColor		= SystemColors.ControlDark;
		internal static readonly NodeConnectorStyle	defaultNodeConnectorStyle	= NodeConnectorStyle.Dotted;
		internal static readonly Color			defaultExpansionIndicatorColor	= Color.Empty;
		internal static readonly Color			defaultBorderColor				= SystemColors.WindowFrame;
        internal static readonly Color  defaultImageTransparentColor            = Color.Transparent;

		#endregion Default Appearances

		#region Static Variables

		private static int nextHandle = 0;

		internal static object dummyListObject = new object( );

        internal static readonly Size defaultExpansionIndicatorSize = new Size( -1, -1 );
        internal static readonly Size defaultExpansionIndicatorSizeStandard = new Size( 9, 9 );
        private static readonly Size defaultExpansionIndicatorSizeWindowsVista = new Size( 11, 16 );

		#endregion Static Variables

		#endregion Private Variables

		#region Private/Internal Methods

		#region ScrollBoundsResolved

		internal ScrollBounds ScrollBoundsResolved
		{
			get
			{
				// An explicit ScrollBounds value always wins. Otherwise only the WindowsVista
				// display style scrolls to fill, and every other style scrolls to the last item.
				if ( this.ScrollBounds != ScrollBounds.Default )
					return this.ScrollBounds;

				switch ( this.DisplayStyleResolved )
				{
					case UltraTreeDisplayStyle.Standard:
						return ScrollBounds.ScrollToLastItem;
					case UltraTreeDisplayStyle.WindowsVista:
						return ScrollBounds.ScrollToFill;
					case UltraTreeDisplayStyle.Default:
					default:
						return ScrollBounds.ScrollToLastItem;
				}
			}
		}

		#endregion //ScrollBoundsResolved

		#region SupportsFormattedLinkEditor

		/// <summary>
		/// Overridden. Indicates that the control supports the formatted link editor.
		/// </summary>
		protected override bool SupportsFormattedLinkEditor
		{
			get { return true; }
		}

		#endregion //SupportsFormattedLinkEditor

		#region IValidatorClient Members

		bool IValidatorClient.IsValidatorSupported
		{
			get { return true; }
		}

		#endregion //IValidatorClient Members

        #region DirtyBorderStyleNodeVersion

		internal void DirtyBorderStyleNodeVersion()
		{
			this.borderStyleNodeVersion++;
			// Incrementing past int.MaxValue wraps to int.MinValue, and Max then resets the
			// version to 0, so the version is never negative. A cached copy from before the wrap
			// will still differ from the new value.
			this.borderStyleNodeVersion = System.Math.Max( this.borderStyleNodeVersion, 0 );
		}

		internal int BorderStyleNodeVersion
		{
			get
			{
				return this.borderStyleNodeVersion;
			}
		}

		#endregion //DirtyBorderStyleNodeVersion

		#region ProcessKeyMessage

		internal void ProcessKeyMessage( KeyMessageType keyMessageType, EventArgs eventArgs )
		{
			// Only one handler runs for a message. If several flags are set, KeyDown wins over
			// KeyPress, and KeyPress wins over KeyUp.
			bool isKeyDown = ( keyMessageType & KeyMessageType.KeyDown ) == KeyMessageType.KeyDown;
			bool isKeyPress = ( keyMessageType & KeyMessageType.KeyPress ) == KeyMessageType.KeyPress;
			bool isKeyUp = ( keyMessageType & KeyMessageType.KeyUp ) == KeyMessageType.KeyUp;

			try
			{
				// The message type is visible to the key handlers only for the length of this
				// call. The finally block resets it to None even if a handler throws.
				this.keyMessageType = keyMessageType;

				if ( isKeyDown )
					this.OnKeyDown( eventArgs as KeyEventArgs );
				else if ( isKeyPress )
					this.OnKeyPress( eventArgs as KeyPressEventArgs );
				else if ( isKeyUp )
					this.OnKeyUp( eventArgs as KeyEventArgs );
			}
			finally
			{
				this.keyMessageType = KeyMessageType.None;
			}
		}

		#endregion //ProcessKeyMessage

		#region EndUpdate
		/// <summary>
		/// Overridden. Decrements the block update counter to indicate that this control no longer 
		/// needs to be suspended for update. When the value of the block update counter reaches 0 or less, repainting resumes.
		/// </summary>
		public override void EndUpdate(bool invalidate)
		{
			// Mark the visible node information cache dirty because otherwise
			// the node calcs won't redirty the cached visible node information.
			// 
			VisibleNodesManager vnm = this.VisibleNodesManager;
			// Both dirty flags are set before the base EndUpdate, so any layout it triggers
			// rebuilds the visible node cache instead of reusing stale data.
			vnm.IsDirty = true;
			vnm.IsScrollSizeDirty = true;

			base.EndUpdate( invalidate );

			// Force the visible node information cache to be rebuilt 
			// for the sake of the designtime version because otherwise
			// the nodes may appear blank.
			//
			vnm.Reinitialize( );

			// The horizontal scroll bar is recalculated only when the caller asked for
			// invalidation.
			if ( invalidate )
				this.ScrollbarControl.RecalcHScroll( );

            // A bring-into-view requested during the update is applied here, after the visible
            // nodes have been rebuilt.
            this.VerifyPendingBringIntoViewInfo();
		}

        #endregion //EndUpdate

        #region OnFontChanged

        /// <summary>
        /// Overridden. Called when font of the control changes.
        /// </summary>
        /// <param name="e">An EventArgs containing event data.</param>
		protected override void OnFontChanged( EventArgs e )
		{
			// The metrics version is bumped before the resize helper runs, so the layout it
			// triggers measures with the new font.
			this.BumpMetricsVersion( );

			this.OnResizeHelper();

			base.OnFontChanged( e );
		}

        #endregion //OnFontChanged

        #region VerifyPendingBringIntoViewInfo
        private void VerifyPendingBringIntoViewInfo()
        {
            //make sure the pendng bring into view is for the same tree
            if (this.pendingBringIntoViewInfo != null &&
                false == this.pendingBringIntoViewInfo.Node.Disposed &&
                this.pendingBringIntoViewInfo.Node.Control == this)
            {
                // The pending info is copied to a local and the field is cleared before the helper
                // runs. The helper is then called with true as its last argument instead of being
                // deferred again.
                UltraTreeNode.BringIntoViewInfo info = this.pendingBringIntoViewInfo;
                this.pendingBringIntoViewInfo = null;
                info.Node.BringIntoViewHelper(
                    info.IncludeChildNodes, 
                    info.IncludeHorizontal, 
                    info.IncludeVertical, 
                    info.LeftOnly, 
                    true);
                // Clearing again after the call discards any pending info that the helper itself
                // stored, so each EndUpdate applies at most one pending bring-into-view.
                this.ClearPendingBringIntoViewInfo();
            }
        }
        #endregion //VerifyPendingBringIntoViewInfo

        #region Refresh

        /// <summary>
        /// Overridden. Repaint of the tree.
        /// </summary>
		public override void Refresh()
		{
			// Postpone refresh when update blocked
			if ( !this.IsUpdating )
				base.Refresh();
		}
        #endregion //Refresh

		#region GetAllNodesCollections
		internal System.Collections.ArrayList GetAllNodesCollections( bool includeCollapsed )
		{
			ArrayList arrayList = new ArrayList( );
			GetAllNodesCollections( ref arrayList, this.Nodes, includeCollapsed );
			return arrayList;
		}

		/// <summary>
		/// A null list is replaced with a new one. Null or empty collections are never added. Child
		/// collections are visited only for nodes with visible children that are expanded, or for
		/// all such nodes when includeCollapsed is true.
		/// </summary>
		internal static void GetAllNodesCollections( ref ArrayList list, TreeNodesCollection startingCollection, bool includeCollapsed )
		{
			if ( null == list )
				list = new ArrayList( );

			// Nothing is added for a null or empty collection, so the result never holds empty
			// collections.
			if ( null == startingCollection || 0 == startingCollection.Count )
				return;

			list.Add( startingCollection );

			foreach ( UltraTreeNode node in startingCollection )
			{
				if ( node.HasVisibleNodes )
				{
					if ( node.Expanded || includeCollapsed )
						GetAllNodesCollections( ref list, node.Nodes, includeCollapsed );
				}
			}
		}
		#endregion GetAllNodesCollections

        #region ClearPendingBringIntoViewInfo
        internal void ClearPendingBringIntoViewInfo()
        {
            this.pendingBringIntoViewInfo = null;
        } 
        #endregion //ClearPendingBringIntoViewInfo

        #region SetPendingBringIntoViewInfo
        internal void SetPendingBringIntoViewInfo(
            UltraTreeNode node,
            bool includeChildNodes,
            bool includeHorizontal,
            bool includeVertical,
            bool leftOnly)
        {
            this.pendingBringIntoViewInfo = new UltraTreeNode.BringIntoViewInfo(
                node,
                includeChildNodes,
                includeHorizontal,
                includeVertical,
                leftOnly);
        } 
        #endregion //SetPendingBringIntoViewInfo

		#region ExpansionIndicatorUIElementList

		private List<ExpansionIndicatorUIElement> ExpansionIndicatorUIElementList
		{
			get
			{
				// The list is created lazily, with an initial capacity taken from the current
				// number of visible nodes.
				if ( this.expansionIndicatorUIElementList == null )
					this.expansionIndicatorUIElementList = new List<ExpansionIndicatorUIElement>( this.VisibleNodesArray.Count );

				return this.expansionIndicatorUIElementList;
			}
		}

		#endregion ExpansionIndicatorUIElementList

		#region IsAnimatingExpansionIndicators

		internal bool IsAnimatingExpansionIndicators
		{
			// Animation counts as running only while the timer exists and is enabled.
			get { return this.expansionIndicatorAnimationTimer != null && this.expansionIndicatorAnimationTimer.Enabled; }
		}

		#endregion // IsAnimatingExpansionIndicators

		#region AddExpansionIndicatorToAnimationListIfNeeded

		internal void AddExpansionIndicatorToAnimationListIfNeeded( ExpansionIndicatorUIElement expansionIndicatorElement )
		{
			// Elements are collected only while the fade timer is running, so nothing builds up
			// when no animation is in progress.
			if ( this.IsAnimatingExpansionIndicators )
			{
				this.ExpansionIndicatorUIElementList.Add( expansionIndicatorElement );
			} 
		}

		#endregion // AddExpansionIndicatorToAnimationListIfNeeded

		#region expansionIndicatorAnimationTimer_Tick

		private void expansionIndicatorAnimationTimer_Tick( object sender, System.EventArgs e )
		{
			// The alpha moves 60 per tick toward the target and is clamped to 0..255. For example,
			// 0 goes to 60, 120, 180, 240 and then 300, which is clamped to 255. From 255 it goes
			// 195, 135, 75, 15 and then -45, clamped to 0.
			if ( this.expansionIndicatorAlpha > this.expansionIndicatorAlphaTarget )
			{
				this.expansionIndicatorAlpha -= 60;
			}
			else
			{
				this.expansionIndicatorAlpha += 60;
			}
				
			this.expansionIndicatorAlpha = Math.Min( Math.Max( this.expansionIndicatorAlpha, 0 ), 255 );

			this.InvalidateExpansionIndicators();

			// The timer stops only when the alpha equals the target exactly. With 0 or 255 as the
			// target, the clamp above lands on it exactly.
			if ( this.expansionIndicatorAlpha == this.expansionIndicatorAlphaTarget )
			{
				this.StopExpansionIndicatorAlphaAnimationTimer();
			}
		}

		#endregion // expansionIndicatorAnimationTimer_Tick

		#region horizontalScrollAnimationTimer_Tick
		private void horizontalScrollAnimationTimer_Tick( object sender, EventArgs e )
		{
			// int.MinValue marks that no horizontal scroll target is set, so the animation ends at
			// once.
			if ( this.horizontalScrollPositionTarget == int.MinValue )
			{
				this.StopHorizontalScrollAnimationTimer( );
				return;
			}

			int delta = this.horizontalScrollPositionTarget - this.scrollbarControl.HScrollPosition;
			if ( 0 == delta )
			{
				this.StopHorizontalScrollAnimationTimer( );
				return;
			}

			int direction = delta < 0 ? -1 : 1;

			// Each tick moves at most 6 pixels toward the target. A delta of -15 takes three
			// ticks: -6, -6, -3.
			int increment = Math.Min( 6, Math.Abs( delta ) ) * direction;

			int newPos = this.ScrollbarControl.HScrollPosition + increment;
			// If a step would pass the target, the target is pulled back to the new position. The
			// position is then clamped to the scroll bar's range in the direction of travel.
			if ( direction < 0 )
			{
				if ( newPos < this.horizontalScrollPositionTarget )
					this.horizontalScrollPositionTarget = newPos;

				newPos = Math.Max( this.ScrollbarControl.HorizontalScroll.Minimum, newPos );
			}
			else
			{
				if ( newPos > this.horizontalScrollPositionTarget )
					this.horizontalScrollPositionTarget = newPos;

				newPos = Math.Min( this.ScrollbarControl.HorizontalScroll.Maximum, newPos );
			}

			this.scrollbarControl.HScrollPosition = newPos;


			// The timer stops once the target is reached. It also stops if the scroll bar did not
			// take the requested position, so a target outside the scroll range cannot keep the
			// timer running.
			if ( this.horizontalScrollPositionTarget == this.scrollbarControl.HScrollPosition ||
				this.scrollbarControl.HScrollPosition != newPos )
				this.StopHorizontalScrollAnimationTimer( );
		}
		#endregion //horizontalScrollAnimationTimer_Tick

		#region IsInputKeyInternal

		internal bool IsInputKeyInternal( System.Windows.Forms.Keys keyData )
		{
			return this.IsInputKey( keyData );
		}
		#endregion IsInputKeyInternal

		#region OnKeyDownInternal

		internal void OnKeyDownInternal( System.Windows.Forms.KeyEventArgs e )
		{
			this.OnKeyDown( e );
		}
		#endregion OnKeyDownInternal

		#region DirtyTreeElement

		internal void DirtyTreeElement( )
		{
			if ( null != this.element )
				this.element.DirtyChildElements( );
		}
		#endregion DirtyTreeElement

		#region AdjustForTouchMode

		internal int AdjustForTouchMode( int extent )
		{
			return this.AdjustForTouchMode( extent, 0 );
		}

		internal int AdjustForTouchMode( int extent, int padding )
		{
			return this.AdjustForTouchMode( extent, true, padding );
		}

		internal int AdjustForTouchMode( int extent, bool adjustByWidth = true, int padding = 0 )
		{
			// Without a control element no touch scaling is applied, and the extent plus padding
			// is returned as is.
			ControlUIElementBase controlElement = this.UIElement;
			if ( null != controlElement )
				return controlElement.AdjustForTouchMode( extent, adjustByWidth, padding );
			else
				return extent + padding;
		}

		internal Size AdjustForTouchMode( Size size )
		{
			// Without a control element the size is returned unscaled.
			ControlUIElementBase controlElement = this.UIElement;
			if ( null != controlElement )
				return controlElement.AdjustForTouchMode( size );
			else
				return size;
		}

		internal bool AreTouchMetricsEnabled
		{
			get
			{
				ControlUIElementBase controlElement = this.UIElement;
				// Touch metrics count as off whenever the control element does not exist yet.
				return null != controlElement && controlElement.AreTouchMetricsEnabled;
			}
		}

		/// <summary>
		/// Cached metrics, cached property values and child elements are all invalidated before the
		/// base class is notified, because touch mode changes the sizes they were computed with.
		/// </summary>
		protected override void OnTouchProviderRegistrationChanged( Infragistics.Win.Touch.ITouchProvider touchProvider, int touchProviderListVersion )
		{
			if ( null != this.visibleNodesManager )
				this.visibleNodesManager.IsDirty = true;

			this.BumpMetricsVersion( );

			this.ComponentRole.ClearCachedPropertyValues( );
			this.DirtyChildElementRecursive( this.UIElement );

			base.OnTouchProviderRegistrationChanged( touchProvider, touchProviderListVersion );
		}

		/// <summary>
		/// The same invalidation is done here as for a registration change, again before the base
		/// call.
		/// </summary>
		protected override void OnTouchProviderStateChange( bool invalidate )
		{
			if ( null != this.visibleNodesManager )
				this.visibleNodesManager.IsDirty = true;

			this.ComponentRole.ClearCachedPropertyValues( );
			this.BumpMetricsVersion( );

			this.DirtyChildElementRecursive( this.UIElement );

			base.OnTouchProviderStateChange( invalidate );
		}

		/// <summary>
		/// This recurses over the whole element tree below the given element, which must not be
		/// null.
		/// </summary>
		private void DirtyChildElementRecursive( UIElement element )
		{
			element.DirtyChildElements( );

			foreach ( UIElement childElement in element.ChildElements )
				this.DirtyChildElementRecursive( childElement );
		}
		#endregion AdjustForTouchMode

		#region Infragistics.Win.Touch.IGestureConsumer Members

		int Touch.IGestureConsumer.ConvertItemsToScrollUnits( UIElement containerElement, Orientation orientation, int items )
		{
			if ( null == containerElement )
				return items;

			// Horizontal scrolling uses 4 items per scroll unit, and integer division drops the
			// remainder: 9 items give 2 units and 3 items give 0. Vertical items map one to one.
			const int itemsToUnits = 4;
			return items / ( ( orientation == Orientation.Vertical ) ? 1 : itemsToUnits );
		}

		int Touch.IGestureConsumer.ConvertPixelsToScrollUnits( UIElement containerElement, Orientation orientation, int pixels )
		{
			if ( null == containerElement )
				return pixels;

			// Horizontal pixels are halved. Vertical pixels are divided by the top node's height
			// (at least 1, which avoids dividing by zero), so 100 pixels over 18-pixel rows give 5
			// units.
			const int horzPixelFactor = 2;
			if ( orientation == Orientation.Horizontal )
				return pixels / horzPixelFactor;

			UltraTreeNode topNode = this.TopNode;

			// With no top node there is no row height to divide by, so the pixel count is returned
			// unchanged.
			if ( null == topNode )
				return pixels;

			int height = topNode.Size.Height;
			height = Math.Max( height, 1 );
			return pixels / height;
		}

		Infragistics.Win.Touch.GestureInfo Touch.IGestureConsumer.GetGestureInfo( Point clientPos )
		{
			Infragistics.Win.Touch.GestureInfo gestureInfo = null;

			// make sure we really didn't hit a scrollbar or something else
			UIElement hitElement = null != this.UIElement ? this.UIElement.ElementFromPoint( clientPos ) : null;
			Infragistics.Win.Touch.GestureModes gestureModes = Touch.GestureModes.Panning | Touch.GestureModes.Rotate | Touch.GestureModes.Zoom | Touch.GestureModes.TwoFingerTap | Touch.GestureModes.PressAndTap;
			NodeClientAreaUIElement clientAreaElement = null;
			while ( null != hitElement )
			{
				if ( hitElement is Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement ||
					 hitElement is SplitterUIElement || hitElement is HeaderUIElementBase )
				{
					gestureModes = Touch.GestureModes.None;
					break;
				}

				clientAreaElement = hitElement as NodeClientAreaUIElement;
				if ( null != clientAreaElement )
					break;
				
				hitElement = hitElement.Parent;
			}

			// Scroll bars are passed on only when the hit lies inside the node client area.
			// Otherwise the gesture info carries no scroll bars and keeps whatever modes were
			// resolved above.
			ScrollBarInfo horzScroll = null, vertScroll = null;
			if ( null != clientAreaElement )
			{
				horzScroll = this.ScrollbarControl.HorizontalScroll;
				vertScroll = this.ScrollbarControl.VerticalScroll;
			}

			// A scroll bar that is not enabled is left out, so no panning is offered along that
			// axis.
			if ( null != horzScroll && !horzScroll.EnabledResolved )
				horzScroll = null;

			if ( null != vertScroll && !vertScroll.EnabledResolved )
				vertScroll = null;

			gestureInfo = new Touch.GestureInfo( horzScroll, vertScroll, gestureModes, clientAreaElement );

			return gestureInfo;
		}

		bool Touch.IGestureConsumer.StartDragSelection( UIElement containerElement, Keys modifierKeys, out System.Collections.Generic.IEnumerable<ISelectableItem> initialSelection, out Type selectableItemType )
		{
			// Out parameters must be assigned on every path. The item type is therefore set first,
			// and the initial selection stays null when there is no container.
			selectableItemType = typeof( UltraTreeNode );

			initialSelection = null;

			if ( null == containerElement )
				return false;

			List<ISelectableItem> initialSelectionList = new List<ISelectableItem>( );
			initialSelection = initialSelectionList;

			// Honor the ctrl modifier key.
			//
			bool multiSelectKeysDown = 0 != ( modifierKeys & Keys.Control );

			SelectedNodesCollection selNodesColl = this.SelectedNodes;

			// clear the selection unless the ctrl key is down
			if ( !multiSelectKeysDown )
				selNodesColl.Clear();
			else if ( selNodesColl.Count > 0 )
			{
				// otherwise, start with the currently selected nodes
				foreach ( UltraTreeNode node in selNodesColl )
					initialSelectionList.Add( node );
			}

			return true;
		}

		bool Touch.IGestureConsumer.GesturesEnabled
		{
			get
			{
				// A disabled control never takes gestures, whatever the property resolves to.
				return this.Enabled && this.GesturesEnabledResolved;
			}
		}

		bool Touch.IGestureConsumer.SupportsPressAndHold( Point clientPos )
		{
			UltraTreeNodeCell activeCell = this.ActiveCell;
			// Press-and-hold is refused while a cell is being edited, or while a drop-down owned
			// by another control is open.
			if ( null != activeCell && activeCell.IsInEditMode )
				return false;

			Control dropDownCtrl = DropDownManager.GetCurrentDropDownControl( this );

			// if one is currently dropped down then only the drop down should 
			// respond to panning 
			if ( null != dropDownCtrl && dropDownCtrl != this )
			{
				return false;
			}

			return true;
		}

		Infragistics.Win.Touch.SupportedPanningActions Touch.IGestureConsumer.GetSupportedPanningActions( UIElement containerElement, Point clientPos )
		{
			Infragistics.Win.Touch.SupportedPanningActions panningActions = Touch.SupportedPanningActions.None;

			if ( null == containerElement )
				return panningActions;

			ScrollBarInfo horzScroll = null, vertScroll = null;
			if ( null != containerElement )
			{
				horzScroll = this.ScrollbarControl.HorizontalScroll;
				vertScroll = this.ScrollbarControl.VerticalScroll;
			}

			if ( null != horzScroll && horzScroll.EnabledResolved )
				panningActions |= Touch.SupportedPanningActions.HorizontalPan;

			if ( null != vertScroll && vertScroll.EnabledResolved )
				panningActions |= Touch.SupportedPanningActions.VerticalPan;

			// Inertia is always offered, even when neither scroll bar is enabled.
			panningActions |= Touch.SupportedPanningActions.Inertia;

			return panningActions;
		}

		bool Touch.IGestureConsumer.PerformDefaultAction( Infragistics.Win.Touch.GestureEventArgs eventArgs )
		{
			return false;
		}

		void Touch.IGestureConsumer.StartGesture( Infragistics.Win.Touch.Gesture gesture )
		{
			// A gesture ends any cell edit in progress and closes a foreign drop-down, so neither
			// stays open while the tree pans.
			UltraTreeNodeCell activeCell = this.ActiveCell;
			if ( null != activeCell && activeCell.IsInEditMode )
				activeCell.EndEdit( false );

			Control dropDownCtrl = DropDownManager.GetCurrentDropDownControl( this );

			// if one is currently dropped down then only the drop down should 
			// respond to panning 
			if ( null != dropDownCtrl && dropDownCtrl != this )
			{
				DropDownManager.CloseDropDown( this );
			}
		}

		void Touch.IGestureConsumer.RaiseEvent( Touch.GestureEventIds eventId, EventArgs eventArgs )
		{
			this.RaiseGestureEventInternal( eventId, eventArgs );
		}

		#endregion // Infragistics.Win.Touch.IGestureConsumer Members

		#region GesturesEnabled

		/// <summary>
		/// GesturesEnabled property
		/// </summary>
		[LocalizedDescription( "LD_UltraTree_P_GesturesEnabled" )]
		[LocalizedCategory( "LC_Touch" )]
		public DefaultableBoolean GesturesEnabled
		{
			get { return this.gesturesEnabled; }
			set
			{
				if ( value != this.gesturesEnabled )
				{
					this.gesturesEnabled = value;
					this.NotifyPropChange( PropertyIds.GesturesEnabled );
				}
			}
		}

		/// <summary>
		/// Returns whether the GesturesEnabled property should be persisted.
		/// </summary>
		/// <returns>Returns true to indicate that the property has been set to a value other
		/// than Default.</returns>
		protected bool ShouldSerializeGesturesEnabled( )
		{
			return this.gesturesEnabled != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the GesturesEnabled property to its default value.
		/// </summary>
		public void ResetGesturesEnabled( )
		{
			this.GesturesEnabled = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns the resolved value indicating whether the control resonds to special touch gesture enabled gestures like pan, zoom and rotate.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool GesturesEnabledResolved
		{
			get
			{
				// An explicit True or False overrides the shared setting on UltraControlBase. Only
				// Default falls back to it.
				if ( this.gesturesEnabled != DefaultableBoolean.Default )
					return this.gesturesEnabled == DefaultableBoolean.True;

				return UltraControlBase.GesturesEnabled;
			}
		}

		protected override void OnGestureQueryStatus( Infragistics.Win.Touch.GestureQueryStatusEventArgs e )
		{
			// Each gesture override reaches the base class, and so raises the public event, only
			// while the tree's event manager has that event enabled.
			if ( this.EventManager.IsEnabled( TreeEventIds.GestureQueryStatus ) )
				base.OnGestureQueryStatus( e );
		}
		protected override void OnGestureStarting( Infragistics.Win.Touch.GestureStartingEventArgs e )
		{
			if ( this.EventManager.IsEnabled( TreeEventIds.GestureStarting ) )
				base.OnGestureStarting( e );
		}
		protected override void OnGestureCompleted( Infragistics.Win.Touch.GestureCompletedEventArgs e )
		{
			if ( this.EventManager.IsEnabled( TreeEventIds.GestureCompleted ) )
				base.OnGestureCompleted( e );
		}
		protected override void OnPanGesture( Infragistics.Win.Touch.PanGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( TreeEventIds.PanGesture ) )
				base.OnPanGesture( e );
		}
		protected override void OnZoomGesture( Infragistics.Win.Touch.ZoomGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( TreeEventIds.ZoomGesture ) )
				base.OnZoomGesture( e );
		}
		protected override void OnRotateGesture( Infragistics.Win.Touch.RotateGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( TreeEventIds.RotateGesture ) )
				base.OnRotateGesture( e );
		}
		protected override void OnPressAndTapGesture( Infragistics.Win.Touch.PressAndTapGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( TreeEventIds.PressAndTapGesture ) )
				base.OnPressAndTapGesture( e );
		}
		protected override void OnTwoFingerTapGesture( Infragistics.Win.Touch.TwoFingerTapGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( TreeEventIds.TwoFingerTapGesture ) )
				base.OnTwoFingerTapGesture( e );
		}
		protected override void OnPressAndHoldGesture( Infragistics.Win.Touch.PressAndHoldGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( TreeEventIds.PressAndHoldGesture ) )
				base.OnPressAndHoldGesture( e );
		}

		internal void RaiseGestureEventInternal( Touch.GestureEventIds eventId, EventArgs eventArgs )
		{
			// Ids not listed here are ignored. If the args do not match the id, the handler
			// receives null from the "as" cast.
			switch ( eventId )
			{
				case Touch.GestureEventIds.GestureQueryStatus:
					this.OnGestureQueryStatus( eventArgs as Touch.GestureQueryStatusEventArgs );
					break;

				case Touch.GestureEventIds.GestureStarting:
					this.OnGestureStarting( eventArgs as Touch.GestureStartingEventArgs );
					break;

				case Touch.GestureEventIds.GestureCompleted:
					this.OnGestureCompleted( eventArgs as Touch.GestureCompletedEventArgs );
					break;

				case Touch.GestureEventIds.PanGesture:
					this.OnPanGesture( eventArgs as Touch.PanGestureEventArgs );
					break;

				case Touch.GestureEventIds.ZoomGesture:
					this.OnZoomGesture( eventArgs as Touch.ZoomGestureEventArgs );
					break;

				case Touch.GestureEventIds.RotateGesture:
					this.OnRotateGesture( eventArgs as Touch.RotateGestureEventArgs );
					break;

				case Touch.GestureEventIds.PressAndTapGesture:
					this.OnPressAndTapGesture( eventArgs as Touch.PressAndTapGestureEventArgs );
					break;

				case Touch.GestureEventIds.TwoFingerTapGesture:
					this.OnTwoFingerTapGesture( eventArgs as Touch.TwoFingerTapGestureEventArgs );
					break;

				case Touch.GestureEventIds.PressAndHoldGesture:
					this.OnPressAndHoldGesture( eventArgs as Touch.PressAndHoldGestureEventArgs );
					break;
			}
		}
		#endregion // GesturesEnabled

		#region KeyboardSearchInterval

		/// <summary>
		/// Returns or sets the keyboard search interval. Pressing alpha numeric keys on tree within this many milliseconds will be considered as one continous key stroke for searching nodes. Default value is 500 milliseconds.
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( 500 )]
		[LocalizedDescription( "LD_UltraTree_P_KeyboardSearchInterval" )]
		[Browsable( false )]
		public int KeyboardSearchInterval
		{
			get
			{
				return this.keyboardSearchInterval;
			}

			set
			{
				// Zero and negative intervals are rejected. Setting the current value again sends
				// no change notification.
				if ( value <= 0 )
					throw new ArgumentOutOfRangeException( "value", Infragistics.Win.UltraWinTree.Resources.GetString( "LE_ArgumentOutOfRangException_KeyboardSearchInterval" ) );

				if ( this.keyboardSearchInterval != value )
				{
					this.keyboardSearchInterval = value;

					this.NotifyPropChange( PropertyIds.KeyboardSearchInterval );
				}
			}
		}

		#endregion // KeyboardSearchInterval

		#region GetCachedGraphics
		internal Graphics GetCachedGraphics( )
		{
			// During printing, text is measured with the print document's graphics so that sizes
			// match the printed output.
			if ( this.IsPrint )
				return this.PrintDocument.GetMeasurementGraphics( );
			else
				return DrawUtility.GetCachedGraphics( this );
		}
		#endregion GetCachedGraphics

		#region ReleaseCachedGraphics
		internal void ReleaseCachedGraphics( Graphics g )
		{
			// Graphics obtained from the print document are not handed to DrawUtility. Only
			// graphics from the shared cache are released there.
			if ( this.IsPrint )
			{
				return;
			}

			DrawUtility.ReleaseCachedGraphics( g );
		}
		#endregion ReleaseCachedGraphics

		#region PrintDocument

		internal UltraTreePrintDocument PrintDocument
		{
			get
			{
				return this.printDocument ;
			}
			set
			{
				this.printDocument = value ;
			}
		}
		#endregion PrintDocument

		#region IsPrint

		internal bool IsPrint
		{
			get
			{
				// Print mode is defined solely by a print document being assigned, so clearing
				// PrintDocument ends print mode.
				return null != this.printDocument;
			}
		}
		#endregion IsPrint

		#region ColorRenderMode

		internal ColorRenderMode ColorRenderMode
		{
			get
			{
				// Printing may use a different colour style. On screen the active colour scheme is
				// always used.
				if ( null != this.printDocument )
					return this.printDocument.PrintColorStyle;
				else
					return ColorRenderMode.ActiveColorScheme;
			}
		}
		#endregion ColorRenderMode

		#region FireAfterCheckSynchronization
		internal void FireAfterCheckSynchronization( HashSet<UltraTreeNode> affectedNodes )
		{
			// A null set raises no event, while an empty set still raises one.
			if ( affectedNodes != null )
			{
				AfterCheckSynchronizationCompleteEventArgs e = new AfterCheckSynchronizationCompleteEventArgs( affectedNodes );
				OnAfterCheckSynchronizationComplete( e );
			}
		} 
		#endregion FireAfterCheckSynchronization

		#region OnParentChanged
		/// <summary>
		/// Called when the Parent property value changes.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnParentChanged( EventArgs e )
		{
			// Visible node information is marked dirty after the base has processed the new
			// parent.
			base.OnParentChanged( e );

			if ( null != this.visibleNodesManager )
				this.visibleNodesManager.MarkDirty( true, false );
		}

		#endregion //OnParentChanged

		#region CreateUIAutomationProvider

		/// <summary>
		/// Creates a new UIAutomation provider to expose this components runtime elements.
		/// </summary>
		/// <param name="context">Additional context (which will change based on the element being reported)</param>
		/// <returns>The IRawElementProviderFragment interface</returns>
		/// <remarks>
		/// <para class="body">Controls can supply automation providers that conform to the UIAutomation spec in order to expose the runtime
		/// elements to UIAutomation clients (e.g. reporter utilities, accessibility testing tools, physically challenged client applications, etc.).
		/// This method can be overridden to return an automation peer that the client can cache and use to navigate the runtime elements via the 
		/// UIAutomation classes.</para>
		/// </remarks>
		protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider( object context )
		{
			// if the passed context is this object then we are being asked for the root 
			if ( context == this )
				return new UltraTreeUIAProviderStub(this).Provider;

			return base.CreateUIAutomationProvider( context );
		}

		#endregion //CreateUIAutomationProvider	
    
		#region RaiseUIAutomationEventInternal 
		/// <summary>
		/// Internal method used to trigger automation events from peer objects
		/// </summary>
		/// <param name="automationEventId">Indicates the specific automation event</param>
		/// <param name="provider">Optionally indicates a specific UIAutomation provider for the event</param>
		internal void RaiseUIAutomationEventInternal( Infragistics.Win.UIAutomation.AutomationEventIds automationEventId, System.Windows.Automation.Provider.IRawElementProviderFragment provider = null )
		{
			this.RaiseUIAutomationEvent( automationEventId, provider );
		}
		#endregion //RaiseUIAutomationEventInternal

		#region RaiseUIAutomationPropertyChangedEventInternal

		/// <summary>
		/// Internal method used to trigger UIAutomation property changed events
		/// </summary>
		/// <param name="propertyId">Indicates the specific property that has changed</param>
		/// <param name="oldValue">The previous property value</param>
		/// <param name="newValue">The current property value</param>
		/// <param name="provider">Optionally indicates a specific UIAutomation provider for the event</param>
		internal void RaiseUIAutomationPropertyChangedEventInternal( Infragistics.Win.UIAutomation.AutomationPropertyIds propertyId, object oldValue, object newValue, System.Windows.Automation.Provider.IRawElementProviderFragment provider = null )
		{
			this.RaiseUIAutomationPropertyChangedEvent( propertyId, oldValue, newValue, provider );
		}

		#endregion //RaiseUIAutomationPropertyChangedEventInternal			

		#region UltraTreeEditorOwner

		internal partial class UltraTreeEditorOwner : EmbeddableEditorOwnerBase
		{
			// Store a ref to the tree that we're used for
			//
			private UltraTree tree = null;

			internal UltraTreeEditorOwner( UltraTree tree )
			{
				this.tree = tree;
			}

			private UltraTreeNode GetNode( object ownerContext )
			{
				// A tooltip context maps to the node whose tip is currently showing. Any other
				// context yields no node.
				if ( ownerContext is UltraTreeNode )
					return ownerContext as UltraTreeNode;

				if ( ownerContext is ToolTip )
					return this.tree.showingTipForNode;

				return null;
			}
		}

		#endregion //UltraTreeEditorOwner

		#endregion Private/Internal Methods
	}
}
