using System;
using Infragistics.Shared;
using System.Drawing;
using System.Windows.Automation.Provider;
using Infragistics.Win.Layout;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTree
{
	#region UltraTreeNodeCellUIElement Class

	/// <summary>
	/// An element that represents a cell of a node in an UltraTree.
	/// </summary>
	public class UltraTreeNodeCellUIElement : AdjustableUIElement
	{
		// Private variables
		private UltraTreeNode node;
		private UltraTreeNodeColumn column;
        private UltraTree treeControl;
		
		/// <summary>
		/// Held as object so that null can mean "not yet computed". After the first read the boxed
		/// value is reused until Initialize clears it.
		/// </summary>
		private object calculatedBorderSides;

        /// <summary>
        /// Shared by every cell element across all trees, so at most one cell is hot at a time.
        /// UIState compares against it to add RoleState.Hot.
        /// </summary>
        internal static UltraTreeNodeCellUIElement hotTrackingElement = null;

		#region UltraTreeNodeCellUIElement

		/// <summary>
		/// UltraTreeNodeCellUIElement constructor.
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="column">The column.</param>
		public UltraTreeNodeCellUIElement( NodeSelectableAreaUIElement parent, UltraTreeNodeColumn column ) 
			: base( parent, true, true )
		{			
			this.Initialize( parent.Node, column );
		}

		#endregion // UltraTreeNodeCellUIElement

		#region Initialize

		/// <summary>
		/// Initialize the element.
		/// </summary>
		/// <param name="node">Node</param>
		/// <param name="column">The column.</param>
		public void Initialize( UltraTreeNode node, UltraTreeNodeColumn column )
		{
			// Set the properties
			//
			this.node   = node;
			this.column = column;

			// The element can be re-initialized for another node or column, so the cached border
			// sides must be recomputed.
			this.calculatedBorderSides = null;
			
			// Left unset when the node has no cell for this column. The Cell getter assigns it
			// later if a cell appears.
			if ( this.node.Cells.HasCell( this.DataColumn ) )
				this.PrimaryContext = this.Cell;

            this.Enabled = this.column.SettingsResolved.IsCellEnabled(this.node);
        }
			
		#endregion // Initialize

		#region Node

        /// <summary>
        /// The UltraTreeNode the element corresponds
        /// </summary>
        public UltraTreeNode Node
        {
            get { return this.node; }
        }

        #endregion // Node

        #region Cell

        /// <summary>
        /// The UltraTreeNodeCell the element corresponds to.
        /// </summary>
        public UltraTreeNodeCell Cell
        {
            get
            {
				// A node with no cells yields null here, and PrimaryContext then stays null.
				UltraTreeNodeCell cell = this.node.Cells.Count > 0 ?
					this.node.Cells[ this.DataColumn ] : null;
				
				// Set the primary context here instead of our parent (NodeSelectableAreaUIElement).
				// The NodeSelectableAreaUIElement is shared amongst the cells so it's not the
				// correct place to set the PrimaryContext for the cell.
				// 
				if ( null == this.PrimaryContext )
					this.PrimaryContext = cell;

				return cell;
            }
        }

        #endregion // Cell
                
		#region Column

		/// <summary>
		/// The column that the UltraTreeNodeCellUIElement is being created for
		/// </summary>
		public UltraTreeNodeColumn Column
		{
			get
			{
				return this.column;
			}
		}
		#endregion // Column

		/// <summary>
		/// Cell lookups go through the data column, while settings, layout and adjustments use the
		/// display column held in this.column.
		/// </summary>
		internal UltraTreeNodeColumn DataColumn
		{
			get
			{
				return this.node.GetDataColumnFromDisplayColumn( this.column );
			}
		}

        #region UltraTree

        /// <summary>
        /// Returns the UltraTreeControl instance.
        /// </summary>
        public UltraTree UltraTree
        {
            get
            {
                // Cache the UltraTreeControl instance.
                //
                if (this.treeControl == null)
                    this.treeControl = this.Control as UltraTree;

                return this.treeControl;
            }
        }

        #endregion // UltraTree

		#region DesignMode
		
		/// <summary>
		/// Indicates whether the UI element belongs to a control that is being displayed on the designer surface.
		/// </summary>
		internal bool DesignMode
		{
			get
			{
				// Design-mode state comes from the column, not from the control.
				return this.column.DesignMode;
			}
		}
		#endregion // DesignMode

        #region OnMouseHover

        /// <summary>
        /// Called when the mouse hovers over the element.
        /// </summary>
        protected override void OnMouseHover()
        {
            UltraTree tree = this.UltraTree;

            ToolTip tooltip = tree.ToolTip;

            // Get the screen rect for the UIElement.
            Rectangle rect = tree.RectangleToScreen(this.Rect);

            // A tooltip is shown only when the cell contains an embeddable element.
            EmbeddableUIElementBase textElement = this.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;

            if (textElement != null)
                tooltip.Show(rect, true, true, true, Rectangle.Empty, false, false,
                    textElement.Editor, textElement.Owner, this);

            // Call the base
            //
            base.OnMouseHover();
        }
        #endregion // OnMouseHover

        #region OnMouseLeave

        /// <summary>
        /// Called when the mouse leaves the bounds of the element.
        /// </summary>
        protected override void OnMouseLeave()
        {
            // Hide the tooltip.
            //
            UltraTree tree = this.UltraTree;

            ToolTip tooltip = tree.ToolTip;

            tooltip.Hide();

            base.OnMouseLeave();

            // Cleared only if this element still owns the slot. Another cell's OnMouseEnter may
            // already have replaced it, and clearing that would drop its hot state.
            if (UltraTreeNodeCellUIElement.hotTrackingElement == this )
                UltraTreeNodeCellUIElement.hotTrackingElement = null;


            // Hot state changes the cell's appearance. Only the children are dirtied so the text
            // elements are not recreated.
            base.DirtyChildElements(true);		
		}
		
		
        #endregion // OnMouseLeave

        #region OnMouseEnter

		/// <summary>
		/// Override of OnMouseEnter. Sets the currently hot tracking node and invalidates the node.
		/// </summary>
        protected override void OnMouseEnter()
		{
			base.OnMouseEnter();

			// Replaces any previous hot element without notifying it. That element's own
			// OnMouseLeave leaves this value alone because it no longer matches.
			UltraTreeNodeCellUIElement.hotTrackingElement = this;
	
            
			// Only dirty the childelements so that the text elements won't be recreated.
			// 
			base.DirtyChildElements( true);
		}
				
		#endregion // OnMouseEnter

        /// <summary>
        /// Returns a value indicating whether the Element wants a notification if the mouse hovers over it.
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get
            {
                // Hover is requested only when a tooltip would actually appear. This avoids hover
                // processing for cells whose text fits.
                return this.ShouldDisplayTooltip;
            }
        }

		#region BorderSides

		/// <summary>
		/// Returns a <see cref="System.Windows.Forms.Border3DSide"/> indicating which sides of the UIElement should be drawn.  
		/// </summary>
		/// <remarks><para>For example if Border3DSide.Left is returned, then only the left side of the element will be drawn.</para></remarks>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				// The top border is dropped in two cases. First, labels are inline, the header
				// area is shown, every visible column shares OriginY and SpanY, the column has no
				// top inset, and the node border style is None. Second, labels are not separate,
				// sit on top, and there is no top inset.
				if ( null == this.calculatedBorderSides )
				{
					System.Windows.Forms.Border3DSide borderSides = System.Windows.Forms.Border3DSide.All;

					bool cellAreaExpanded = this.node.DisplaysHeaderArea;

					// A column with no ColumnSet is treated as having separate labels, which makes
					// labelsInline true.
					bool separateLabels = null == this.column.ColumnSet ||
						this.column.ColumnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.Separate;
					Infragistics.Win.UltraWinTree.NodeLayoutLabelPosition labelPosition
						= this.column.SettingsResolved.LabelPosition;
					// Only the Top position counts as stacked. Left, Right and None keep the label
					// on the same row as the cell.
					bool labelsInline = separateLabels || 
						NodeLayoutLabelPosition.Left == labelPosition
						|| NodeLayoutLabelPosition.Right == labelPosition
						|| NodeLayoutLabelPosition.None == labelPosition;

					bool 
						headersLinedUpVert = this.HeadersLineUpVertically;
					bool
						hasMarginsTop = this.column.LayoutInfo.CellInsets.Top > 0;

					if ( labelsInline )
					{
						if ( cellAreaExpanded )
						{ 
							if ( headersLinedUpVert && 
								! hasMarginsTop && 
								UIElementBorderStyle.None == this.node.BorderStyleNodeResolved )
							{
								// There is just one cell to consider.
								borderSides &= ~System.Windows.Forms.Border3DSide.Top;
							}
						}
					}
					else if ( ! separateLabels && NodeLayoutLabelPosition.Top == labelPosition && ! hasMarginsTop )
					{
						borderSides &= ~System.Windows.Forms.Border3DSide.Top;
					}

					this.calculatedBorderSides = borderSides;
				}

				return (Border3DSide)this.calculatedBorderSides;
			}
		}
		#endregion //BorderSides

		#region BorderStyle

		/// <summary>
		/// The <see cref="Infragistics.Win.UIElementBorderStyle"/> the element's border area.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.column.SettingsResolved.BorderStyleCell;
			}
		}
		#endregion //BorderStyle

		#region ClipSelf

		/// <summary>
		/// Indicates whether the cell's text must be clipped before rendering.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				return true;
			}
		}
		
		#endregion //ClipSelf	

		#region Adjustable

		/// <summary>
		/// Indicates whether the element can be adjusted or not.
		/// </summary>
		public override bool Adjustable
		{
			get
			{ 
				// The UltraTreeNodeCellUIElement should be adjustable and not the UltraTreeNodeColumn object.
				// This is the only element that has the range and parent rect information that is passed
				// to the spanning functions and we don't need to walk through all the elements of a column
				// each time the adjustment happens.
				// 
				return true;
			}
		}
		#endregion // Adjustable

		#region AllowResize

		private bool AllowResize
		{
			get
			{
				return ! ( LayoutSizing.None == Column.SettingsResolved.AllowCellSizing );
			}
		}
		#endregion // AllowResize

		#region AllowSpanResize

		private bool AllowSpanResize
		{
			get
			{
				return ! ( Layout.GridBagLayoutAllowSpanSizing.ResizingDisabled == this.column.SettingsResolved.AllowCellSpanSizing );
			}
		}
		#endregion // AllowSpanResize

		#region AdjustableLayoutItem

		/// <summary>
		/// All resizing and spanning is delegated to the column, so every cell element of a column
		/// shares one adjustment state.
		/// </summary>
		private IAdjustableLayoutItem AdjustableLayoutItem
		{
			get
			{
				// Use the column's IAdjustableLayoutItem since column is performing adjustments for all the elements.
				// 
				return this.column;
			}
		}
		#endregion // AdjustableLayoutItem

		#region HeadersLineUpVertically

		private bool HeadersLineUpVertically
		{
			get
			{
				UltraTreeColumnSet cs = this.node.DisplayColumnSetResolved;
				VisibleColumnsCollection vc = cs.VisibleColumns;
				// -2 marks that no column has been read yet, so the first column is never
				// compared. An empty VisibleColumns returns true. For example, OriginY 0,0,0 with
				// SpanY 2,2,2 gives true, but any column at OriginY 1 gives false.
				int prevOriginY = -2;
				int prevSpanY = -2;
				for ( int i = 0; i < vc.Count; i++  )
				{
					int originY = vc[i].LayoutInfo.OriginY;
					if ( -2 != prevOriginY && originY != prevOriginY )
						return false;

					int spanY = vc[i].LayoutInfo.SpanY;
					if ( -2 != prevSpanY && spanY != prevSpanY )
						return false;

					prevOriginY = originY;
					prevSpanY = spanY;
				}

				return true;
			}
		}
		#endregion // HeadersLineUpVertically

		#region OnDoubleClick

		/// <summary>
		/// Stops the continuous adjustment.
		/// </summary>
		/// <param name="adjustableArea">True if double click occurred in the adjustable area.</param>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			// If column can't be resized, then don't perform the auto-size since that effectively
			// does resize the column which is not what the column is being set to.
			// 
			if ( adjustableArea && Column.SettingsResolved.CanResizeCellHorizontal )
			{
				// Auto-sizing changes the width, so it runs only when horizontal cell resizing is
				// allowed. Otherwise the double click goes to the base.
				this.column.PerformAutoResizeHelper( this, this.column.SettingsResolved.AutoSizeMode );
			}
			else
				base.OnDoubleClick( adjustableArea );
		}
		#endregion // OnDoubleClick

		#region CanStartAdjustment

		protected override bool CanStartAdjustment( MouseEventArgs e )
		{
			// Horizontal is chosen whenever a left-right adjustment is available at the point,
			// even if up-down is also available.
			System.Windows.Forms.Orientation direction = this.SupportsLeftRightAdjustmentsFromPoint( new Point( e.X, e.Y ) ) ?
				System.Windows.Forms.Orientation.Horizontal
				: System.Windows.Forms.Orientation.Vertical;

			// Use the column's IAdjustableLayoutItem since column is performing adjustments for all the elements.
			// 
			return this.AdjustableLayoutItem.CanStartAdjustment( e, this.AllowSpanResize, direction, this );
		}
		#endregion // CanStartAdjustment

		#region OnNewDeltaX

		/// <summary>
		/// Intercepts the changes in X drag delta.
		/// </summary>
		protected override void OnNewDeltaX( int newDeltaX )
		{
			// Use the column that will apply the adjustment.
			this.AdjustableLayoutItem.OnNewDeltaX( newDeltaX, this );
			// The column applies the delta before the base records it.
			base.OnNewDeltaX( newDeltaX );
		}
		#endregion // OnNewDeltaX

		#region OnNewDeltaY

		/// <summary>
		/// Intercepts the changes in Y drag delta.
		/// </summary>
		protected override void OnNewDeltaY( int newDeltaY )
		{
			// Use the column that will apply the adjustment.
			this.AdjustableLayoutItem.OnNewDeltaY( newDeltaY, this );
			// The column applies the delta before the base records it.
			base.OnNewDeltaY( newDeltaY );
		}
		#endregion // OnNewDeltaY

		#region GetAdjustableCursor

		/// <summary>
		/// Returns the cursor at the specified adjustable area.
		/// </summary>
		/// <param name="point">The location where the cursor will appear (in client coordinates)</param>
		/// <returns>Adjustable cursor or null.</returns>
		public override System.Windows.Forms.Cursor GetAdjustableCursor( System.Drawing.Point point )
		{
			bool supportsLeftRight = this.SupportsLeftRightAdjustmentsFromPoint( point );
			bool supportsUpDown = this.SupportsUpDownAdjustmentsFromPoint( point );

			// When both directions are available, the result is TwoDirectional. Left-right alone
			// gives LeftRight. Every other case, including neither direction, gives UpDown.
			Layout.LayoutItemResizeDirection resizeDirection = 
				supportsLeftRight && supportsUpDown
				? Layout.LayoutItemResizeDirection.TwoDirectional
				: ( supportsLeftRight
				? Layout.LayoutItemResizeDirection.LeftRight
				: Layout.LayoutItemResizeDirection.UpDown );

			// Use the column that will apply the adjustment.
			Cursor cursor = this.AdjustableLayoutItem.GetAdjustableCursor( point, 
				this.AllowSpanResize, resizeDirection );

			// If the layout item does not specify a cursor then use the base
			// implementation which is the default or what was assigned in the CellSizing.
			//
			return cursor ?? base.GetAdjustableCursor(point);
		}
		#endregion // GetAdjustableCursor

		#region OnElementAdjustmentAborted

		/// <summary>
		/// Gets called when resizing / spanning operation is aborted.
		/// </summary>
		public override void OnElementAdjustmentAborted( )
		{
			// Use the column that will apply the adjustment.
			this.AdjustableLayoutItem.OnElementAdjustmentAborted( );
		}
		#endregion // OnElementAdjustmentAborted

		#region OnMouseDown

		/// <summary>
		/// Called when the mouse is pressed down. Starts continuous dragging.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		/// <param name="adjustableArea">True if mouse is in an adjustable area.</param>
		/// <param name="captureMouseForElement">Allows the element to capture the mouse for adjustment.</param>
		/// <returns></returns>
		/// <seealso cref="OnMouseDown"/>
		/// <seealso cref="OnMouseMove"/>
		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{	
			// The mouse is captured for this element only while the drag manager is in span-resize
			// mode and span sizing is allowed.
			if ( adjustableArea && this.AllowSpanResize && this.UltraTree.GridBagLayoutDragManager.IsInSpanResizeMode )
				captureMouseForElement = this;

			// Notify the node we've got a single left mouse button click for
			// possibly an editor button.
			// 
			EmbeddableUIElementBase embeddable = this.GetDescendant(
				typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

			Point mousePt = new Point( e.X, e.Y );

			// The editor gets the click only when the point is inside it and not on a resize zone,
			// so resizing takes precedence over editor buttons.
			bool canProcessMouse = null != embeddable && embeddable.Rect.Contains( mousePt )
				&& ! this.SupportsLeftRightAdjustmentsFromPoint( mousePt ) 
				&& ! this.SupportsUpDownAdjustmentsFromPoint( mousePt );

			CellMouseDownInfo cellMouseDownEventArgs = new CellMouseDownInfo( e, this, canProcessMouse );
			// The node is notified on every mouse down, even when the editor cannot process it.
			// canProcessMouse tells it which case applies.
			this.node.OnCellMouseDown( cellMouseDownEventArgs );

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
		#endregion // OnMouseDown

		#region GetAdjustmentRange

		/// <summary>
		/// Determines the range of possible adjustment at the point. 
		/// </summary>
		/// <param name="point">The point at mouse cursor.</param>
		/// <param name="range">The range of possible adjustment.</param>
		public override void GetAdjustmentRange( System.Drawing.Point point, out UIElementAdjustmentRangeParams range )
		{
			bool supportsLeftRight = this.SupportsLeftRightAdjustmentsFromPoint( point );
			bool supportsUpDown = this.SupportsUpDownAdjustmentsFromPoint( point );

			Layout.LayoutItemResizeDirection resizeDirection = 
				supportsLeftRight && supportsUpDown
				? Layout.LayoutItemResizeDirection.TwoDirectional
				: ( supportsLeftRight
				? Layout.LayoutItemResizeDirection.LeftRight
				: Layout.LayoutItemResizeDirection.UpDown );

			// Use the column that will apply the adjustment.
			this.AdjustableLayoutItem.GetAdjustmentRange( point, out range, this, resizeDirection );	
		}
		#endregion // GetAdjustmentRange

		#region SupportsLeftRightAdjustmentsFromPoint

		/// <summary>
		/// Overridden. Determines if the element supports left-right adjustments from the specified point in client coordinates.
		/// </summary>
		/// <param name="point">The location in client coordinates where the left-right needs to be checked.</param>
		/// <returns>true if left-right adjustments are supported for the specified point otherwise false.</returns>
		/// <seealso cref="AdjustableUIElement.SupportsLeftRightAdjustmentsFromPoint"/>
		/// <seealso cref="SupportsUpDownAdjustmentsFromPoint"/>
		public override bool SupportsLeftRightAdjustmentsFromPoint( Point point )
		{ 
			// Use the column that will apply the adjustment.
			if ( !this.AdjustableLayoutItem.SupportsLeftRightAdjustmentsFromPoint( point, false ) )
				return false;

			// Both the column and the base must allow the adjustment at the point.
			return base.SupportsLeftRightAdjustmentsFromPoint( point );
		}
		#endregion // SupportsLeftRightAdjustmentsFromPoint

		#region SupportsUpDownAdjustmentsFromPoint

		/// <summary>
		/// Overridden. Determines if the element supports up-down adjustments from the specified point in client coordinates.
		/// </summary>
		/// <param name="point">The location in client coordinates where the top-down needs to be checked.</param>
		/// <returns>true if top-down adjustments are supported for the specified point otherwise false.</returns>
		/// <seealso cref="AdjustableUIElement.SupportsUpDownAdjustmentsFromPoint"/>
		/// <seealso cref="SupportsLeftRightAdjustmentsFromPoint"/>
		public override bool SupportsUpDownAdjustmentsFromPoint( Point point )
		{
			// Use the column that will apply the adjustment.
			if ( !this.AdjustableLayoutItem.SupportsUpDownAdjustmentsFromPoint( point, false ) )
				return false;

			// Both the column and the base must allow the adjustment at the point.
			return base.SupportsUpDownAdjustmentsFromPoint( point );
		}
		#endregion // SupportsUpDownAdjustmentsFromPoint

		#region ApplyAdjustment

		/// <summary>
		/// Adjusts the UIElement based on the actual dragging delta in client coordinates.
		/// </summary>
		/// <param name="delta">Difference in mouse location in client coordinates.</param>
		/// <seealso cref="AdjustableUIElement.ApplyAdjustment"/>
		public override void ApplyAdjustment( Point delta )
		{
			// Use the column that will apply the adjustment.
			this.AdjustableLayoutItem.ApplyAdjustment( delta, this );
		}
		#endregion // ApplyAdjustment
		
		#region PositionChildElements

        /// <summary>
        /// Positions and adds the edit element to the childelement collection.
        /// </summary>
        protected override void PositionChildElements( )
        {
			UltraTreeNode node = this.Node;
			UltraTreeNodeColumn column = this.Column;
			UltraTree tree = this.UltraTree;
			Rectangle textRect = this.RectInsideBorders;
			EmbeddableEditorBase editor = null;

			UltraTreeNodeCell cell = this.node.Cells.HasCell( this.DataColumn ) 
				? this.node.Cells[ this.DataColumn ] : null;
			
			// Get the editor for the cell.
            editor = this.column.SettingsResolved.GetEditor( cell );

			// Detach the existing child elements so that they can be reused.
			UIElementsCollection oldElements = this.ChildElements;
			// Clearing the collection detaches the old children. Elements pulled from oldElements
			// are reused, and any not re-added are dropped.
			this.childElementsCollection = null;

			// Whether the editor button shows depends on the current RoleState, so hot or active
			// cells can differ from others.
			bool canHasButton = this.column.ShowEditorButton( node, this.UIState );
			bool isForEditModeOnly = false;

			// Create the cell editor element (text|checkbox|image).
            EmbeddableUIElementBase embeddableElement = (EmbeddableUIElementBase)
                UIElement.ExtractExistingElement( oldElements, editor.GetEmbeddableElementType(), true );

            // Get the editor element.
            embeddableElement = editor.GetEmbeddableElement( this, column.EditorOwner, 
                this, canHasButton, canHasButton, isForEditModeOnly, embeddableElement );

            // Add the edit element to the childelement collection.
            //
            Rectangle rectForElement = textRect;

			// The expansion indicator is placed only in the column flagged as the
			// expansion-indicator column, and only in the Outlook Express view style.
			UltraTreeNodeColumn displayColumn = node.GetDisplayColumnFromDataColumn( column );

			if ( tree.IsViewStyleOutlookExpress
				&& null != displayColumn && displayColumn.IsExpansionIndicatorColumn )
			{
				// The indent counts the node's own level plus one. For example, Level 0 with
				// IndentResolved 16 gives 16, and Level 2 gives 48.
				int indentForLevel = ( node.Level + 1 ) * tree.IndentResolved;
				if ( node.HasExpansionIndicator )
				{
					// Falls back to the standard default size when the node is not attached to a
					// control.
					int indicatorWidth = null != this.node.Control ? this.node.Control.ExpansionIndicatorSizeResolved.Width : UltraTree.defaultExpansionIndicatorSizeStandard.Width;
					int indicatorWidthInc = tree.AdjustForTouchMode( indicatorWidth );
					// diff is the extra width touch mode adds to the indicator, and half of it is
					// applied on each side. For example, with indentForLevel 32, indicatorWidth 9
					// and a touch width of 13, diff is 4. The indicator then spans X+21 to X+30,
					// and the editor starts at X+32, exactly at the indent boundary. An odd diff
					// loses a pixel to integer division.
					int diff = indicatorWidthInc - indicatorWidth;

					// The indicator is positioned relative to the edge of the cell
					// that it's in since the indentation comes before the expansion indicator.
					//
					Rectangle r 	= rectForElement;
					r.X				+= indentForLevel - (indicatorWidth + diff / 2);
                    // Centres the indicator vertically. It is square, so its width is also used as
                    // its height.
                    r.Y = textRect.Top + textRect.Height / 2 - indicatorWidth / 2;
					r.Width 		= indicatorWidth;
					r.Height 		= indicatorWidth;

					// ensure that we create it as long as its in the cell
					if ( r.Left < textRect.Right )
					{
						ExpansionIndicatorUIElement ind =
							UIElement.ExtractExistingElement( oldElements, 
							typeof(ExpansionIndicatorUIElement), true) as ExpansionIndicatorUIElement;

						if ( null == ind )
							ind = new ExpansionIndicatorUIElement( this );

						ind.Rect = r;
						this.ChildElements.Add( ind );
					}

					int left = r.Right + diff / 2;
					rectForElement.X = left;
					// Width goes negative when left passes textRect.Right. The Left check further
					// down then keeps the editor element out.
					rectForElement.Width = textRect.Right - left;
				}
				else
				{
					rectForElement.X	+= indentForLevel;
					rectForElement.Width-= indentForLevel;
				}
			}

			// The editor is added only while some horizontal room remains after the indent and
			// indicator.
			if ( rectForElement.Left < textRect.Right)
			{	
				// We need to adjust for the border sides since we may be calculating when
				// our parent rect doesn't already account for the border sides.
				//
				UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(this.BorderStyle);
				System.Windows.Forms.Border3DSide borderSides = this.BorderSides;

				// With the top or bottom side not drawn, the height is reduced by that side's
				// border width.
				if ((borderSides & (System.Windows.Forms.Border3DSide.Top)) == 0)
					rectForElement.Height -= borderWidths.Top;

				if ((borderSides & (System.Windows.Forms.Border3DSide.Bottom)) == 0)
					rectForElement.Height -= borderWidths.Bottom;

				embeddableElement.Rect = rectForElement;

				this.ChildElements.Add(embeddableElement);
			}
		}
		#endregion //PositionChildElements

        #region GetContext

        /// <summary>
        /// Returns the context associated with the retrieval method passed.
        /// </summary>
        /// <param name="type">Data type that is being retrieved (can be null).</param>
        /// <param name="checkParentElementContexts">Indicates whether we should go up the element hierarchy 
        /// if a context isn't found in this element.</param>
        /// <returns>
        /// 	<para>The UltraTreeNodeCell or UltraTreeNodeColumn if one of these types is requested, 
        /// otherwise the context returned by the base implementation.</para>
        /// </returns>
        public override object GetContext(Type type, bool checkParentElementContexts)
        {
            // Check for UltraTreeNodeCell and a subclassed type.
            //
            if (type != null &&
                (type == typeof(UltraTreeNodeCell) || type.IsSubclassOf(typeof(UltraTreeNodeCell))))
            {
                return this.Cell;
            }

            // Check for UltraTreeNodeColumn and a subclassed type.
            //
            if (type != null &&
                (type == typeof(UltraTreeNodeColumn) || type.IsSubclassOf(typeof(UltraTreeNodeColumn))))
            {
                return this.Column;
            }

            // Call the base
            //
            return base.GetContext(type, checkParentElementContexts);
        }
        #endregion // GetContext

        #region GetDescendant

		/// <summary>
		/// Returns an instance of the requested type derived from <b>UIElement</b> that is a descendant of this element.
		/// </summary>
		/// <param name="type">A <b>UIElement</b> derived Type.</param>
		/// <param name="contexts">Required contexts (in an List&lt;Object&gt; object). Only elements that have a primary context 
		/// (returned by the element's <b>PrimaryContext</b> property) whose type matches one of the passed in contexts 
		/// will be returned.</param>
		/// <returns>An instance of the requested element or null.</returns>
		public override UIElement GetDescendant(Type type, object[] contexts)
		{
            // Check if the type supplied matches the type of this element. If so
            // then check the context passed in against the context of this element
            //
			if ( ( type != null &&
				type == this.GetType() ) ||
				type.IsSubclassOf(this.GetType()) )
			{
				// Matches only when exactly two contexts are passed, one UltraTreeNode and one
				// UltraTreeNodeColumn in either order. Both must be the same instances this
				// element holds. Any other shape falls through to the base search.
				if ( contexts != null &&
					contexts.Length == 2 )
				{

					UltraTreeNode nodeContext = contexts[ 0 ] is UltraTreeNode ? 
						contexts[ 0 ] as UltraTreeNode : 
						contexts[ 1 ] is UltraTreeNode ? contexts[ 1 ] as UltraTreeNode : null;

					UltraTreeNodeColumn columnContext = contexts[ 0 ] is UltraTreeNodeColumn ? 
						contexts[ 0 ] as UltraTreeNodeColumn : 
						contexts[ 1 ] is UltraTreeNodeColumn ? contexts[ 1 ] as UltraTreeNodeColumn : null;

					bool match = ( nodeContext != null &&
						nodeContext == this.node && 
						columnContext != null &&
						columnContext == this.column );								
					
					if ( match )
						return this;
				}			
			}

			// Call base
			return base.GetDescendant (type, contexts);
		}
		#endregion // GetDescendant

		#region DrawsFocusRect

        /// <summary>
        /// Determines if the focus rectangle needs to be drawn for the cell
        /// when it is active
        /// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				UltraTree tree = this.UltraTree;
				if ( ! tree.DrawsFocusRectResolved )
					return false;

				if ( tree.HasActiveCell )
				{
					// Active-cell checks here use the data column.
					bool isActiveCell = tree.IsActiveCell( this.node, this.DataColumn );
                
					bool treeIsInEditMode = this.UltraTree.IsCellInEditMode;

                     // The focus rect is hidden while a cell is being edited, even on the active
                     // cell.
                     return isActiveCell && !treeIsInEditMode;
				}
				else
					return false;
			}
		}
		#endregion // DrawsFocusRect

		#region DrawFocus

		/// <summary>
		/// Draws the focus rectangle for the target element. Note that only elements who 
		/// return true in the HasFocusRect will have the DrawFocus called by their containers.
		/// </summary>
		/// <param name="drawParams">The UIElementDrawParams containing info about the draw request.</param>
		protected override void DrawFocus(ref UIElementDrawParams drawParams)
		{
			// we need to check for this here since the DrawChildren invokes the draw of the
			// focus references in the order that they are in the collection - not just once
			// for the focus elemnet.
			//
			if (!this.DrawsFocusRect)
				return;

			if (UIElementBorderStyle.Dashed == this.BorderStyle)
			{
				// For a dashed border the focus rect covers the whole element less one pixel of
				// height.
				Rectangle rect = this.Rect;

				rect.Height -= 1;
				drawParams.DrawFocusRectangle(rect);
			}
			else
				base.DrawFocus(ref drawParams);
		}
		#endregion //DrawFocus

		#region SelectableItem

		/// <summary>
		/// Returns <b>ISelectableItem</b> of the element.
		/// </summary>
		public override Infragistics.Shared.ISelectableItem SelectableItem
		{
			get
			{
				// Cells that cannot be activated return no selectable item, so they take no part
				// in selection.
				return this.Column.SettingsResolved.CanActivateCell( this.node ) ? base.SelectableItem : null;
			}
		}
		#endregion // SelectableItem	    
    
		#region ShouldDisplayTooltip

		private bool ShouldDisplayTooltip
		{
			get
			{
                // A node not attached to a control never shows tooltips.
                if ( null == this.node.Control )
                    return false;

                UltraTree tree = this.UltraTree;

				// No tooltip is shown while any cell is in edit mode, so the editor is not
				// covered.
				if ( tree.IsCellInEditMode )
					return false;

				if ( this.column.SettingsResolved.DisplaysCellTooltips )
				{
					Infragistics.Win.EmbeddableUIElementBase textElement = 
						this.GetDescendant( typeof( Infragistics.Win.EmbeddableUIElementBase ) ) as Infragistics.Win.EmbeddableUIElementBase;

					if ( textElement != null )
					{
						// The tooltip is shown only when the editor reports that its data is
						// truncated.
						return ! textElement.IsDataFullyVisible;
					}
				}

				return false;
			}
		}
		#endregion // ShouldDisplayTooltip

        #region UIRole (CellUIRole)

        /// <summary>
        /// Returns the UIRole for a cell
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                UltraTree tree = this.Control as UltraTree;
                // Returns no role when the control is not an UltraTree or its role is not an
                // UltraTreeRole.
                UltraTreeRole componentRole = tree != null ? tree.ComponentRole as UltraTreeRole : null;

                if ( componentRole == null )
                    return null;

                return componentRole.GetRole( UltraTreeRoleInfo.ToInteger( UltraTreeApplicationStylingRole.TreeCell ) );
            }
        }

        #endregion // UIRole (CellUIRole)

		#region UIState

		internal RoleState UIState
		{
			get
			{
				// Flags are OR-ed, so a cell can be Active, ActiveCell and Hot at once. Without a
				// tree, node or column it stays Normal.
				RoleState state = RoleState.Normal;

                UltraTree tree = this.UltraTree;
                if (tree != null && this.node != null && this.column != null)
                {
                    if (this.node.IsActive)
                        state |= RoleState.Active;

                    // UIState checks the active cell against the display column.
                    if (tree.IsActiveCell(this.node, this.column))
                        state |= RoleState.ActiveCell;

                    if (this == UltraTreeNodeCellUIElement.hotTrackingElement)
                        state |= RoleState.Hot;
                }

				return state;
			}
		}

		#endregion //UIState

		#region InitAppearance

		/// <summary>
		/// Resolve the appearance.
		/// </summary>
		/// <param name="appearance">Cell appearance.</param>
		/// <param name="requestedProps">Requested appearance properties.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Resolve the column settings
			//
			this.column.SettingsResolved.ResolveCellAppearance( this.node, ref appearance, ref requestedProps );
		}
		#endregion // InitAppearance

		#region IsAccessibleElement

		/// <summary>
		/// Returns true if this is an accessible element (e.g. it has an AccessibleObject).
		/// </summary>
		public override bool IsAccessibleElement
		{
			get { return true; }
		}
		#endregion //IsAccessibleElement

		#region AccessibilityInstance

		/// <summary>
		/// Returns the UIElement's AccessibilityObject.
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				UltraTreeNodeCell cell = this.Cell;

				return cell.AccessibilityObject;
			}
		}
		#endregion // AccessibilityInstance

		#region CreateUIAutomationProvider

		/// <summary>
		/// Creates a UIAutomation provider for the element
		/// </summary>
		/// <returns>Returns an IRawElementProviderFragment provider for the element</returns>
		protected override IRawElementProviderFragment CreateUIAutomationProvider()
		{
			UltraTreeNodeCell cell = this.Cell;
			return cell.GetUiaProviderStub().Provider;
		}
		#endregion //CreateUIAutomationProvider

		#region UIAutomationProvider

		/// <summary>
		/// Returns an instance of a UIAutomation provider for this UIElement.
		/// </summary>
		/// <seealso cref="IsAccessibleElement"/>
		public override IRawElementProviderFragment UIAutomationProvider
		{
			// A provider is fetched from the cell's stub on every access.
			get { return this.CreateUIAutomationProvider(); }
		}
		#endregion //UIAutomationProvider

		#region IsUiaElement

		/// <summary>
		/// Returns true if this element is exposed to UI Automation.
		/// </summary>
		public override bool IsUiaElement
		{
			get { return true; }
		}
		#endregion //IsUiaElement
	}

	#endregion // UltraTreeNodeCellUIElement Class		
}
