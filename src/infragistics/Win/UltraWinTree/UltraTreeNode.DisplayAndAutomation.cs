using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Represents an individual node in an <see cref="UltraTree"/>.
	/// </summary>
	public partial class UltraTreeNode : KeyedSubObjectBase, System.Runtime.Serialization.ISerializable, System.ICloneable, IComparable, ISelectableItem, System.Runtime.Serialization.IDeserializationCallback
	{
        #region Private Vars

		#region Grid Support

		internal static readonly System.Drawing.Size MINIMUM_SIZE = new System.Drawing.Size( 4, 16 );
		#endregion Grid Support
		#endregion Private Vars
		#region VerifyCachedCellValues

		/// <summary>
		/// Brings the node's cached cell tables in line with the resolved column set. It drops
		/// entries for columns no longer present and adds entries for new ones.
		/// </summary>
		private void VerifyCachedCellValues()
		{
			UltraTreeColumnSet columnSet = this.DataColumnSetResolved;

			bool bCellValuesMigrated = false;
			if ( null != columnSet && null != this.cellValues)
			{
				UltraTreeNodeColumn firstColumn = null;

				foreach ( object key in this.cellValues.Keys )
				{
					// In some cases the key in the table is the ColumnKey but we do not need to worry about the migration
					// in those cases since there should not be a tranparentley changed ColumnSet.
					firstColumn = key as UltraTreeNodeColumn;

					if ( null != firstColumn )
						break;
				}
				// Only the first key that is a column is checked. If its ColumnSet differs from
				// the resolved one, the whole cache is treated as belonging to another column set
				// and dropped.
				UltraTreeColumnSet transientColumnSet = firstColumn != null ? firstColumn.ColumnSet : null;
				// if the columnsets aren't the same nuke the hashtables
				if ( null != firstColumn && transientColumnSet != columnSet )
				{
					bCellValuesMigrated = true;
					this.cellValues = null;
					this.pendingCellValues = null;
				}
			}

			// Storing the version before doing the work makes this pass run once per change to the
			// columns collection. It also runs after a migration, even when the version matches.
			if ( null != columnSet && ( bCellValuesMigrated || this.columnsCollectionVersion != columnSet.ColumnsCollectionVersion ) )
			{
				// update the stored version no for the colelctio nso we only do this work once
				this.columnsCollectionVersion = columnSet.ColumnsCollectionVersion;

				TreeColumnsCollection columns = columnSet.Columns;
				// The fields were just nulled on migration, so the properties are read instead of
				// the fields. Without migration the fields are used as they stand, and may be
				// null.
				Hashtable cellValues = bCellValuesMigrated ? this.CellValues : this.cellValues;
				Hashtable pendingCellValues = bCellValuesMigrated ? this.PendingCellValues : this.pendingCellValues;

				// Nothing to reconcile when both tables are absent. changedBoundCellsHash is then
				// left untouched as well.
				if ( cellValues == null && pendingCellValues == null )
					return;

				// A Hashtable cannot be changed while it is being enumerated, so stale columns are
				// collected here first and removed in a second pass.
				ArrayList columnsToRemove = new ArrayList();

				// check for any cell values that are no longer valid because the corresponding column is no longer
				// in the band
				UltraTreeNodeColumn col;
				if ( null != cellValues )
				{
					foreach ( DictionaryEntry entry in cellValues )
					{
						col = entry.Key as UltraTreeNodeColumn;
						if ( null != col && !columns.Contains( col ) )
							columnsToRemove.Add( col );
					}

					foreach  ( object o in columnsToRemove )
					{
						col = o as UltraTreeNodeColumn;
						cellValues.Remove( col );
					}
				}

				// check for any pending cell values that are no longer valid because the corresponding column is no longer
				// in the band
				if ( null != pendingCellValues )
				{
					// The removal list is shared between the tables, so it must be cleared before
					// each reuse.
					columnsToRemove.Clear( );
					foreach ( DictionaryEntry entry in pendingCellValues )
					{
						col = entry.Key as UltraTreeNodeColumn;
						if ( null != col && !columns.Contains( col ) )
							columnsToRemove.Add( col );
					}

					foreach ( object o in columnsToRemove )
					{
						col = o as UltraTreeNodeColumn;
						pendingCellValues.Remove( col );
					}
				}

				// check for any changed bound cell entries that are no longer valid because the corresponding column is no longer
				// in the band
				if ( null != this.changedBoundCellsHash )
				{
					columnsToRemove.Clear( );
					foreach ( DictionaryEntry entry in changedBoundCellsHash )
					{
						col = entry.Key as UltraTreeNodeColumn;
						if ( null != col && !columns.Contains( col ) )
							columnsToRemove.Add( col );
					}
					foreach ( object o in columnsToRemove )
					{
						col = o as UltraTreeNodeColumn;
						this.changedBoundCellsHash.Remove( col );
					}
				}

				// iterate through the column set's columns and ensure the hashtables have enntries for each
				for ( int i = 0; i < columns.Count; i++ )
				{
					col = columns[ i ];
					if ( null != cellValues && !cellValues.Contains( col ) )
						cellValues.Add( col, null );

					if ( null != pendingCellValues && !pendingCellValues.Contains( col ) )
						pendingCellValues.Add( col, null );

					if ( null != changedBoundCellsHash && !changedBoundCellsHash.Contains( col ) )
						changedBoundCellsHash.Add( col, false );
				}
			}
		}
		#endregion VerifyCachedCellValues 

        #region Constructors and Destructors
        /// <summary>
        /// appends the node indexes and generates a default name
        /// </summary>
        private static string GetDefaultText(UltraTree owningControl)
        {
            // Each call with a control takes the control's next node index and advances it, so
            // every call uses up an index. Without a control the index is -1, which is formatted
            // as an empty string.
            int nodeIndex = owningControl == null
                ? -1
                : owningControl.GetNextNodeIndexAndIncrement();

            string nodeIndexAsString = nodeIndex < 0 ? string.Empty : nodeIndex.ToString();

            var defaultText = Infragistics.Shared.SR.GetString("UltraTreeNode_DefaultText", nodeIndexAsString);

            return defaultText;
        }
        #endregion Constructors and Destructors

        #region Properties
        #region Protected

        internal bool ShouldDrawSelected
        {
            get
            {
                if ( null == this.owningControl || !this.Selected )
                    return false;

                // HideSelection only suppresses the selected look while the control lacks focus.
                return ! this.owningControl.HideSelection || this.owningControl.ContainsFocus;
            }
        }

		#region ShouldSerializeCellValue

		internal bool ShouldSerializeCellValue( UltraTreeNodeColumn column )
		{
			// Without a cell-values table nothing is serialized, even if GetCellValue could still
			// resolve a value.
			if ( null == this.cellValues )
				return false;
			
			object val = GetCellValue( column );

			return ! ( null == val );
		}

		#endregion ShouldSerializeCellValue 

		#region ShouldSerializeCellValues

		private bool ShouldSerializeCellValues( )
		{
			// Bound nodes never serialize their cell values.
			if ( null == this.cellValues || this.IsBound ( ) )
				return false;

			foreach ( DictionaryEntry entry in this.cellValues )
			{
				// No point in serializing cell values if the cell key is not a UltraTreeNodeColumn 
				// object.
				//
				if ( !( entry.Key is UltraTreeNodeColumn ) )
					return false;
				
				// Serializae the this.cellValues hashtable only if all the values are safely
				// serializable.
				//
				if ( null != entry.Value && !Infragistics.Shared.Serialization.Utils.IsSafelySerializable( entry.Value ) )
					return false;
			}
			
			return true;
		}

		#endregion ShouldSerializeCellValues
		
		#region CanBeSelectedInAddRange

		internal bool CanBeSelectedInAddRange
		{
			get
			{
				// The call is made so that cachedCanBeSelected is current before it is read. Only
				// the Extended selection type allows selection within a range add.
				this.CanBeSelected( false );
				return CanBeSelectedType.Extended == this.cachedCanBeSelected;
			}
		}

		#endregion CanBeSelectedInAddRange
		#endregion Protected
		#region Public

		/// <summary>
		/// Resolved glyph padding.
		/// </summary>
		/// <remarks>
		/// <para class="body">The resolution process is as follows:
		/// Looks at the Override.GlyphPadding, if set, returns otherwise
		/// looks at nodes' override parent's Override.GlyphPadding property, if none found returns
		/// the node level override's or control's Override.GlyphPadding, if none found returns 0.</para>
		/// </remarks>
		[ Browsable( false )]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public int GlyphPaddingResolved
		{
			get
			{
				// Resolution order: this node's override, its nodes collection's override, the
				// level override, the control override, then 0. The first one that is explicitly
				// set wins.
				if ( this.HasOverride && this.overrideObj.ShouldSerializeGlyphPadding() )
					return this.overrideObj.GlyphPadding;

				Override nodesOverride = this.GetNodesOverride();

				if ( null != nodesOverride && nodesOverride.ShouldSerializeGlyphPadding() )
					return nodesOverride.GlyphPadding;
				
				if ( null != this.owningControl )
				{
					if ( this.owningControl.HasNodeLevelOverride(this.level) && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeGlyphPadding() )
						return this.owningControl.NodeLevelOverrides[this.level].GlyphPadding;
					
					if ( this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeGlyphPadding() )
						return this.owningControl.Override.GlyphPadding;

					
				}

				return 0;
			}
		}

        #endregion Public
        #endregion Properties

        #region Methods
        #region Private

		/// <summary>
		/// calculates the preferred right-most scroll position
		/// </summary>
		/// <param name="leftOnly">if true, we are only checking for a position that will make the left edge visible</param>
		/// <param name="includeChildNodes">if true, we calculate a position that includes the node's last child node</param>
		/// <returns>the target horizontal scroll position</returns>
		private int CalcTargetHorizontalScrollPosition( bool leftOnly, bool includeChildNodes )
		{
			// owningControl is dereferenced without a check, so the node must belong to a tree.
			Rectangle viewableArea = this.owningControl.ViewableArea;
			UltraTreeNode lastChildNode = null;

			// get the last visible child node if the child nodes should be included
			if ( includeChildNodes && this.HasNodes )
				lastChildNode = this.nodes.LastVisibleNode;

			int mostRightChildExtent = 0;
			// The descendants' right extent is computed only when a visible last child exists.
			// Otherwise it stays 0 and is not used.
			if ( lastChildNode != null )
				this.CalcAllDescendantsRightExtent( ref mostRightChildExtent );

			Rectangle myBounds = this.NodeRect;

			return this.CalcTargetHorizontalScrollPosition(leftOnly, ref viewableArea, lastChildNode, mostRightChildExtent, ref myBounds);
		}

		/// <summary>
		/// calculates the preferred right-most scroll position
		/// </summary>
		/// <param name="leftOnly">if true, we are only checking for a position that will make the left edge visible</param>
		/// <param name="viewableArea">the viewable area</param>
		/// <param name="lastVisibleChildNode">The most-right visible child node.</param>
		/// <param name="rightExtent">the right extent used when there is a last visible child node</param>
		/// <param name="myBounds">The bounds of the node</param>
		private int CalcTargetHorizontalScrollPosition( bool leftOnly, ref Rectangle viewableArea, UltraTreeNode lastVisibleChildNode, int rightExtent, ref Rectangle myBounds )
		{
			int newPos = 0;

			// without a visible child node the node's own right edge is used, else the further of the two
			int right = null != lastVisibleChildNode ? Math.Max( rightExtent, myBounds.Right ) : myBounds.Right;

			// determine whether the node is far enough right to need an adjustments
			if (myBounds.Left < viewableArea.Left)
			{
				// compute how much we need to move to the right
				newPos = myBounds.Left - viewableArea.Left;
			}
			// If the right edge of the child is off to the right, move it right enough 
			// to bring into view, not to exceed the amount necessary to bring its left
			// edge into view.
			else if ( right > viewableArea.Right && !leftOnly )
			{
				// compute how much we need to move to the left
				newPos = right - viewableArea.Right;

				// don't move more than to right move the left edge into view
				int left = myBounds.Left;
				newPos = Math.Min( left - viewableArea.Left, newPos );
			}

			int newScrollPosition;
			// A root-level node that needs any shift resets the scroll position to 0 instead of
			// moving by newPos. Deeper nodes move by newPos, clamped to the scrollbar's
			// Minimum..Maximum range.
			if ( 0 == this.Level )
			{
				// set the new value
				if ( 0 != newPos )
					newScrollPosition = 0;
				else
					newScrollPosition = this.owningControl.ScrollbarControl.HScrollPosition;
			}
			
			else
			{
				// set the new value
				if ( newPos > 0 )
					newScrollPosition = Math.Min( this.owningControl.ScrollbarControl.HorizontalScroll.Maximum, this.owningControl.ScrollbarControl.HScrollPosition + newPos );
				else if ( newPos < 0 )
					newScrollPosition = Math.Max( this.owningControl.ScrollbarControl.HorizontalScroll.Minimum, this.owningControl.ScrollbarControl.HScrollPosition + newPos );
				else
					newScrollPosition = this.owningControl.ScrollbarControl.HScrollPosition;
			}

			return newScrollPosition;
		}

		internal bool ShouldDrawRoundedBorders( )
		{
			return this.ShouldDrawRoundedBorders( this.IsHotTracking );
		}

		internal bool ShouldDrawRoundedBorders( bool isHotTracking )
		{
			UltraTree uit = this.Control;
			if ( null == uit )
				return false;

			// When displaying columns, don't draw rounded borders, since this effects the columns too. The columns are
			// adjacent child elements of the node, so even though the node's region is clipped to something smaller, the
			// columns are still drawn outside.
			if ( this.ShowColumnsResolved )
				return false;

			// Rounded borders are drawn only in the WindowsVista display style, and only while
			// hot-tracked or drawn as selected.
			switch ( uit.DisplayStyleResolved )
			{
				case UltraTreeDisplayStyle.WindowsVista:
					if ( isHotTracking || this.ShouldDrawSelected )
						return true;
					
					return false;
			}

			return false;
		}

        /// <summary>
        /// shows a tool tip relative to a passed in point and at the given virtual position
        /// </summary>
        private void ShowToolTipStandard(Rectangle requiredRect, int maxWidth, Point point)
        {
            ToolTip toolTip = this.owningControl.toolTip;
            toolTip.BorderStyle = ToolTipBorderStyle.Default;
            toolTip.ToolTipImage = ToolTipImage.None;
            toolTip.CustomToolTipImage = null;
			// Use the app styling flag so if we are hosted inside an ultra window we will
			// still look like the tool tips from the ultra windows.
			//
			toolTip.UseAppStyling = true;
  
            // A maxWidth of 0 shows the tooltip at the given point. Otherwise the tooltip covers
            // the text area, sized by constrainedTextSize and converted to screen coordinates.
            if ( maxWidth == 0 )
                this.owningControl.ToolTip.Show( point );
            else
            {
                Rectangle tipRect = this.owningControl.RectangleToScreen( new Rectangle( requiredRect.Location, this.constrainedTextSize ) );
				toolTip.Show( tipRect, maxWidth, true, true, true, Rectangle.Empty, false, false );
            }
        }

        // Renders a tooltip that mimics the way Windows Vista does.
        // 
        private void ShowToolTipWindowsVista( Rectangle rect, int maxWidth, Point point )
        {
            // Falls back to the standard tooltip when no node element or selectable area element
            // exists to render.
            TreeNodeUIElement uiElement = this.UIElement;
            if ( null == uiElement )
            {
                this.ShowToolTipStandard( rect, maxWidth, point );
                return;
            }

            // Get the selectable area element directly from the treeNodeUIElement.
            // 
            NodeSelectableAreaUIElement selectableAreaElement = 
                uiElement.GetDescendant( typeof( NodeSelectableAreaUIElement)) as NodeSelectableAreaUIElement;
            if ( null == selectableAreaElement )
            {
                this.ShowToolTipStandard( rect, maxWidth, point );
                return;
            }

            // save off the text rect in case we have to temporarily change it
            Rectangle savedTextRect = this.TextRectangle;

			Bitmap bufferBitmap = null;
			Graphics g = null;
			System.Drawing.Drawing2D.Matrix matrix = null;

            try
            {
                // position the rect assuming a top level node
                rect = selectableAreaElement.Rect;

                UIElement parent = uiElement.ControlElement;

                NodeSelectableAreaUIElement tempElement = new NodeSelectableAreaUIElement(parent);

                tempElement.IsToolTipElement = true;

                // initialize the temp element
                tempElement.InitializeNode(this);
                tempElement.Rect = rect;
                tempElement.VerifyChildElements();

                // create a bitmap for storing the rendered tree node
                bufferBitmap = new Bitmap(rect.Width, rect.Height);

                g = Graphics.FromImage(bufferBitmap);

                // adjust the origin so test element starts at 0,0
                matrix = new System.Drawing.Drawing2D.Matrix(1,0, 0, 1, -rect.X, -rect.Y);

                // set the transform and rendering origin so that the element is drawn within the 
                // bounds of the bitmap.
                g.RenderingOrigin = new Point(rect.X, rect.Y);
                g.Transform = matrix;

                tempElement.Draw(g, rect, true, AlphaBlendMode.Standard);
            }
            finally
            {
                // restore the text rect if needed
                if (g != null)
                    g.Dispose();

                if (matrix != null)
                    matrix.Dispose();

                // The text rectangle is restored even if drawing throws, so the real node keeps
                // its layout after the temporary element has been drawn.
                this.TextRectangle = savedTextRect;
			}

            // Show a tooltip with that image, positioned so that the node aligns with the 
            // tree node ui element.
			// The selectableAreaElement.DrawingRect is used since it includes the connector
			// lines area.
			// 
			Rectangle tooltipScreenRect = this.owningControl.RectangleToScreen( selectableAreaElement.DrawingRect );

			ToolTip toolTip = this.owningControl.toolTip;
            toolTip.BorderStyle = Infragistics.Win.ToolTipBorderStyle.None;
            toolTip.ToolTipText = String.Empty;

            // Zero margins and no border keep the image aligned with the node element on screen.
            // App styling is turned off so the rendered image is shown as drawn.
            toolTip.SetMargin( 0, 0, 0, 0 );
            toolTip.ToolTipImage = ToolTipImage.Custom;
            toolTip.CustomToolTipImage = bufferBitmap;
            toolTip.UseAppStyling = false;
            toolTip.Show( tooltipScreenRect, false );
        }

        private void VerifyChildNodeCheckBoxSynchronization( HashSet<UltraTreeNode> affectedNodes )
		{
			if ( ! this.IsSynchronizedCheckBox )
				return;

			CheckState state = this.CheckedState;

			// An indeterminate state is never pushed down to the children. Only a checked or
			// unchecked state is.
			if ( CheckState.Indeterminate != state )
			{
				foreach ( UltraTreeNode node in this.Nodes )
				{
					if ( NodeStyle.SynchronizedCheckBox == node.GetNodeStyleResolved( false ) )
					{
						// A child is recorded as affected only when its state actually differs. It
						// still goes through SetCheckState either way.
						if ( node.CheckedState != state )
							affectedNodes.Add( node );

						node.SetCheckState( state, affectedNodes, true, false );
					}
				}
			}
		}

		internal void VerifyParentNodeCheckBoxSynchronization( HashSet<UltraTreeNode> affectedNodes )
		{
			if ( ! this.IsSynchronizedCheckBox )
				return;
			
			UltraTreeNode parentNode = this.Parent;

			// The walk upward stops at the first parent that is not a synchronized check box.
			if ( null != parentNode && parentNode.IsSynchronizedCheckBox )
				parentNode.VerifyCheckBoxSynchronization( affectedNodes );
		}

		internal void VerifyCheckBoxSynchronization( HashSet<UltraTreeNode> affectedNodes )
		{
			if ( !this.IsSynchronizedCheckBox )
				return;
			
			// A null resolved state leaves this node's state unchanged.
			Nullable<CheckState> synchState = this.Nodes.GetResolvedSynchronizedCheckState( );
			if ( synchState.HasValue )
				this.SetCheckState( Nodes.GetResolvedSynchronizedCheckState( ).Value, affectedNodes, false, true );
		}

		/// <summary>
		/// Children are pushed first. Then the parent collection's bookkeeping is updated with the
		/// state from before the change. The parent is verified last because it resolves its own
		/// state from its Nodes collection.
		/// </summary>
		private void VerifyCheckBoxSynchronization( CheckState originalCheckedState, bool synchChildren, bool synchParent, HashSet<UltraTreeNode> affectedNodes )
		{
			if ( this.IsSynchronizedCheckBox )
			{
				if ( synchChildren )
				{
					this.VerifyChildNodeCheckBoxSynchronization( affectedNodes );
				}

				TreeNodesCollection nodesColl = this.ParentNodesCollection;
				if ( null != nodesColl )
					nodesColl.UpdateSynchronizedNodeCheckState( this, originalCheckedState );

				if ( synchParent )
				{
					this.VerifyParentNodeCheckBoxSynchronization( affectedNodes );
				}
			}
		}

        #region CalculateNodeStyleResolved

		/// <summary>
		/// Nodes showing columns are always Standard. Otherwise the order is node override, nodes
		/// collection override, level override, then the control's resolved style. Standard is used
		/// when there is no control.
		/// </summary>
		private NodeStyle CalculateNodeStyleResolved()
		{
			// Nodes that show columns always use the standard node style
			if (this.ShowColumnsResolved)
				return NodeStyle.Standard;

			if ( this.HasOverride && this.overrideObj.ShouldSerializeNodeStyle())
				return this.overrideObj.NodeStyle;

			Override nodesOverrideObj = this.GetNodesOverride();

			if ( null != nodesOverrideObj && nodesOverrideObj.ShouldSerializeNodeStyle() )
				return nodesOverrideObj.NodeStyle;

			if ( null != this.owningControl )
			{
				if ( this.owningControl.HasNodeLevelOverride(this.level) && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeNodeStyle())
					return this.owningControl.NodeLevelOverrides[this.level].NodeStyle;
			
				return this.owningControl.NodeStyleResolved;
			}
			
			return NodeStyle.Standard;
		}

		#endregion // CalculateNodeStyleResolved

		#region InitializeLastNodeStyleResolved

		/// <summary>
		/// Refreshes the cached style. With recursive set, the whole subtree below is refreshed,
		/// depth first.
		/// </summary>
		internal void InitializeLastNodeStyleResolved(bool recursive = false)
		{
			this.lastNodeStyleResolved = this.CalculateNodeStyleResolved();


			if (recursive)
			{
				foreach (UltraTreeNode node in this.Nodes)
				{
					node.InitializeLastNodeStyleResolved(true);
				}
			}
		}

		#endregion // InitializeLastNodeStyleResolved

		#region FireAfterCheckSynchronization

		private void FireAfterCheckSynchronization( HashSet<UltraTreeNode> affectedNodes )
		{
			UltraTree uitree = this.Control;
			// A node not attached to a tree raises no synchronization event.
			if ( null == uitree )
				return;

			uitree.FireAfterCheckSynchronization( affectedNodes );
		}

		#endregion // FireAfterCheckSynchronization

		#endregion Private

		#endregion Methods

        #region NodeUIAPStub

        /// <summary>
        /// Exposes a node to UI Automation as a DataItem supporting scroll, expand/collapse and,
        /// for check styles, toggle.
        /// </summary>
        internal class NodeUiaProviderStub
            : FragmentUIAProviderStub,
            System.Windows.Automation.Provider.IScrollItemProvider,
            System.Windows.Automation.Provider.IExpandCollapseProvider,
            System.Windows.Automation.Provider.IToggleProvider
        {
            #region Constructor

            internal NodeUiaProviderStub(UltraTreeNode node)
                : base(node)
            {
            }

            #endregion // Constructor

            #region Properties

            private TreeNodeUIElement TreeNodeUIElement
            {
                get { return this.Node.UIElement; }
            }

            public UltraTreeNode Node
            {
                get { return this.Context as UltraTreeNode; }
            }

            #endregion // Properties

            #region Methods

            #region Private Methods

            #region GetCellsCollectionUiaProviderStub

            /// <summary>
            /// Gets the node's cells collection UIAutomation provider.
            /// </summary>
            /// <returns>The cells collection provider.</returns>
            private TreeNodeCellsCollection.TreeNodeCellsCollectionUiaProviderStub GetCellsCollectionUiaProviderStub()
            {
                // Cells are exposed only when the node shows columns.
                if (this.Node.ShowColumnsResolved == false)
                    return null;

                return this.Node.Cells.GetUiaProviderStub();
            }

            #endregion // GetCellsCollectionUiaProviderStub

            #region GetColumnHeaderAreaUiaProviderStub

            /// <summary>
            /// Gets the UIAutomation provider for the node's column header area.
            /// </summary>
            /// <returns>The column header area provider.</returns>
            private ColumnHeaderAreaUiaProviderStub GetColumnHeaderAreaUiaProviderStub()
            {
                return this.Node.GetColumnHeaderAreaUiaProviderStub();
            }

            #endregion // GetColumnHeaderAreaUiaProviderStub

            #region GetColumnHeaderAreaUIElement

            /// <summary>
            /// Gets the UI element for the node's column header area.
            /// </summary>
            /// <returns>The column header area element.</returns>
            private ColumnHeaderAreaUIElement GetColumnHeaderAreaUIElement()
            {
                UltraTreeNode node = this.Node;

                return node.GetColumnHeaderAreaUIElement();
            }

            #endregion // GetColumnHeaderAreaUIElement

            #region GetNodesCollectionUiaProviderStub

            /// <summary>
            /// Gets the node's child nodes collection UIAutomation provider.
            /// </summary>
            /// <returns>The nodes collection provider.</returns>
            private TreeNodesCollection.NodesCollectionUiaProviderStub GetNodesCollectionUiaProviderStub()
            {
                // Leaf nodes and collapsed nodes expose no child-node provider, so hidden children
                // never appear in the automation tree.
                if (this.Node.Nodes.Count == 0)
                {
                    return null;
                }

                if (this.Node.Expanded == false)
                {
                    return null;
                }

                return this.Node.Nodes.GetUiaProviderStub();
            }

            #endregion // GetNodesCollectionUiaProviderStub
            
            #region SetNodeExpanded

            private void SetNodeExpanded(bool expanded)
            {
                UltraTreeNode node = this.Node;
                node.Expanded = expanded;
            }

            #endregion // SetNodeExpanded

            #endregion // Private Methods

            #region Internal Methods

            internal string GetAutomationIDInternal()
            {
                return this.GetAutomationId();
            }

            #region BuildAutomationId

            /// <summary>
            /// Builds the id recursively from the root down. Example: a node at index 2, whose
            /// parent is at index 0 under a root at index 1, gives "[Node] 1, [Node] 0, [Node] 2".
            /// The recursion depth equals the node's level.
            /// </summary>
            internal static string BuildAutomationId(UltraTreeNode node)
            {
                string automationId = string.Format("[Node] {0}", node.Index.ToString());

                UltraTreeNode parentNode = node.parent;

                if ( null != parentNode )
                {
                    automationId = BuildAutomationId(parentNode) + ", " + automationId;
                }

                return automationId;
            }

            #endregion // BuildAutomationId

            #endregion // Internal Methods

            #region Overridden Methods

            protected override string CreateAutomationId()
            {
                return BuildAutomationId(this.Node);
            }

            public override Rectangle GetBoundingRectangle()
            {
                UltraTreeNode node = this.Node;

                TreeNodeUIElement treeNodeUIElement = this.TreeNodeUIElement;

                // Returns Rectangle.Empty when the node has no UI element or its control is
                // disposing or disposed. The header area is folded into the node's rect when
                // present.
                if (treeNodeUIElement != null)
                {
                    Control control = treeNodeUIElement.Control;

                    if (control != null &&
                        control.Disposing == false &&
                        control.IsDisposed == false)
                    {
						// Unionize the rects of the node element and the ColumnHeaderAreaUIElement, because the node element
						// does not include it, but it is part of the node visually and functionally
                        Rectangle rect = treeNodeUIElement.DrawingRect;
						
                        ColumnHeaderAreaUIElement columnHeaderAreaElement = this.GetColumnHeaderAreaUIElement();

                        if (columnHeaderAreaElement != null)
                            rect = Rectangle.Union(rect, columnHeaderAreaElement.DrawingRect);

                        return control.RectangleToScreen(rect);
                    }
                }

                return Rectangle.Empty;
            }

            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.DataItem;
            }

            protected override string GetDefaultName()
            {
                UltraTreeNode node = this.Node;

                return NodeUiaProviderStub.GetDefaultName(node);
            }

            // The Automation name of the node is its Text
            internal static string GetDefaultName( UltraTreeNode node )
            {
                return node.Text;
            }

            /// <summary>
            /// Automation child order is header area, cells, then child nodes. Each is skipped when
            /// absent, and null means the node has no automation children.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                TreeNodesCollection.NodesCollectionUiaProviderStub nodesProviderStub;

                // NOTE: The order of elements is first to last. The ColumnHeaderArea element is last in the
                // UI element hierarchy, but is first in automation.
                ColumnHeaderAreaUiaProviderStub colHeaderProviderStub = this.GetColumnHeaderAreaUiaProviderStub();
                if (colHeaderProviderStub != null)
                    return colHeaderProviderStub.Provider;

                TreeNodeCellsCollection.TreeNodeCellsCollectionUiaProviderStub cellsProviderStub = this.GetCellsCollectionUiaProviderStub();
                if (cellsProviderStub != null)
                    return cellsProviderStub.Provider;

                nodesProviderStub = this.GetNodesCollectionUiaProviderStub();
                if (nodesProviderStub != null)
                    return nodesProviderStub.Provider;

                return null;
            }

            /// <summary>
            /// This is the reverse of GetFirstChild's order, so both ends agree.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                TreeNodesCollection.NodesCollectionUiaProviderStub nodesProviderStub = this.GetNodesCollectionUiaProviderStub();
                if (nodesProviderStub != null)
                    return nodesProviderStub.Provider;

                TreeNodeCellsCollection.TreeNodeCellsCollectionUiaProviderStub cellsProviderStub = this.GetCellsCollectionUiaProviderStub();
                if (cellsProviderStub != null)
                    return cellsProviderStub.Provider;

                // NOTE: The order of elements is last to first. The ColumnHeaderArea element is last in the UI
                // element hierarchy, but is first in automation.
                ColumnHeaderAreaUiaProviderStub colHeaderProviderStub = this.GetColumnHeaderAreaUiaProviderStub();
                if (colHeaderProviderStub != null)
                    return colHeaderProviderStub.Provider;

                return null;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                UltraTree tree = this.Node.Control;

                if (tree == null)
                    return null;

                return Infragistics.Win.UIAutomation.Utilities.GetFragmentRootFromUIElement(tree.UIElement);
            }

            protected override bool GetIsEnabled()
            {
                return this.Node.EnabledResolved;
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            protected override Control GetMarshallingControl()
            {
                UltraTreeNode node = this.Node;

                return node.Control;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                UltraTreeNode node = this.Node;

                // ParentNodesCollection is dereferenced without a check, so this node is expected
                // to be in a collection.
                return node.ParentNodesCollection.GetUiaProviderStub().Provider;
            }

            public override object GetPatternProvider(Infragistics.Win.UIAutomation.AutomationPatternIds patternId)
            {
                switch ( patternId )
                {
                    case AutomationPatternIds.Toggle:
                        // In the UltraTree the only nodes that support the IToggleProvider interface are
                        // those that are displaying using one of the following NodeStyles.
                        switch (this.Node.NodeStyleResolved)
                        {
                            case NodeStyle.CheckBox:
                            case NodeStyle.CheckBoxTriState:
                            case NodeStyle.OptionButton:
                            case NodeStyle.SynchronizedCheckBox:
                                return this;

                            default:
                                return null;
                        }
                }

                return base.GetPatternProvider(patternId);
            }

            // The previous and next navigation accounts for the column headers element of the node
            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // Make sure the node has not been released
                UltraTreeNode ultraTreeNode = this.Node;

                // Is this the ColumnHeaderArea or the CellsCollection providers?
                ColumnHeaderAreaUiaProviderStub colHeaderAreaStub = childStub as ColumnHeaderAreaUiaProviderStub;

                if (colHeaderAreaStub != null)
                {
                    // ColumnHeaderArea is the first child element so return the Cells or Nodes providers when navigating forward
                    if (!forward)
                        return null;

                    // First get the CellsCollection
                    TreeNodeCellsCollection.TreeNodeCellsCollectionUiaProviderStub cellsCollectionList = this.GetCellsCollectionUiaProviderStub();
                    if (cellsCollectionList != null)
                        return cellsCollectionList.Provider;

                    // Next get the NodesCollection
                    TreeNodesCollection.NodesCollectionUiaProviderStub nodesCollectionList = this.GetNodesCollectionUiaProviderStub();
                    if (nodesCollectionList != null)
                        return nodesCollectionList.Provider;

                    return null;
                }

                TreeNodeCellsCollection.TreeNodeCellsCollectionUiaProviderStub cellsCollUiaProviderStub = childStub as TreeNodeCellsCollection.TreeNodeCellsCollectionUiaProviderStub;

                if (cellsCollUiaProviderStub != null)
                {
                    if (forward)
                    {
                        // If the CellsCollection was the wanted child, then see if we have a NodesCollection
                        TreeNodesCollection.NodesCollectionUiaProviderStub nodesCollectionList = this.GetNodesCollectionUiaProviderStub();
                        if (nodesCollectionList != null)
                            return nodesCollectionList.Provider;
                    }
                    else
                    {
                        ColumnHeaderAreaUiaProviderStub colHeaderAreaProviderStub = this.GetColumnHeaderAreaUiaProviderStub();
                        if (colHeaderAreaProviderStub != null)
                            return colHeaderAreaProviderStub.Provider;
                    }

                    return null;
                }

                // If the NodesCollection was the wanted child..
                TreeNodesCollection.NodesCollectionUiaProviderStub nodesCollUiaProviderStub = childStub as TreeNodesCollection.NodesCollectionUiaProviderStub;

                if (nodesCollUiaProviderStub != null)
                {
                    // Only return the child when navigating backward
                    if (forward)
                        return null;

                    // Was the CellsCollection the wanted child?
                    cellsCollUiaProviderStub = this.GetCellsCollectionUiaProviderStub();
                    if (cellsCollUiaProviderStub != null)
                        return cellsCollUiaProviderStub.Provider;

                    ColumnHeaderAreaUiaProviderStub colHeaderAreaProviderStub = this.GetColumnHeaderAreaUiaProviderStub();
                    if (colHeaderAreaProviderStub != null)
                        return colHeaderAreaProviderStub.Provider;

                    return null;
                }

                return null;
            }
            #endregion // Overridden Methods

            #endregion // Methods

            #region UIAutomation IScrollItemProvider

            void System.Windows.Automation.Provider.IScrollItemProvider.ScrollIntoView()
            {
                UltraTreeNode node = this.Node;
                UltraTree tree = node.Control;

                // node.Control is used without a check, so the node is expected to belong to a
                // tree.
                tree.ScrollNodeIntoView(node, true);
            }

            #endregion // UIAutomation IScrollItemProvider

            #region UIAutomation IExpandCollapseProvider

            void System.Windows.Automation.Provider.IExpandCollapseProvider.Collapse()
            {
                this.SetNodeExpanded(false);
            }
            
            void System.Windows.Automation.Provider.IExpandCollapseProvider.Expand()
            {
                this.SetNodeExpanded(true);
            }

            System.Windows.Automation.ExpandCollapseState System.Windows.Automation.Provider.IExpandCollapseProvider.ExpandCollapseState
            {
                get
                {
                    // Only Collapsed or Expanded is reported; a node without children reports as
                    // collapsed or expanded like any other.
                    return (this.Node.Expanded == false)
                                    ? System.Windows.Automation.ExpandCollapseState.Collapsed
                                    : System.Windows.Automation.ExpandCollapseState.Expanded;
                }
            }

            #endregion // UIAutomation IExpandCollapseProvider

            #region UIAutomation IToggleProvider

            void System.Windows.Automation.Provider.IToggleProvider.Toggle()
            {
                UltraTreeNode node = this.Node;

                // These styles must match the Toggle case in GetPatternProvider. For any other
                // style, Toggle does nothing.
                switch (node.NodeStyleResolved)
                {
                    case NodeStyle.CheckBox:
                    case NodeStyle.CheckBoxTriState:
                    case NodeStyle.OptionButton:
                    case NodeStyle.SynchronizedCheckBox:

                        UltraTree tree = node.Control;
                        // The toggle action works on the tree's active node, so this node is made
                        // active first. As a side effect, a toggle through automation moves the
                        // active node.
                        tree.ActiveNode = node;

                        // Toggle the active node's checkbox through the control's action
                        tree.PerformAction(UltraTreeAction.ToggleCheckbox, false, false);
                        break;
                }
            }

            System.Windows.Automation.ToggleState System.Windows.Automation.Provider.IToggleProvider.ToggleState
            {
                get
                {
                    UltraTreeNode node = this.Node;

                    return TreeUtils.GetToggleState(node.CheckedState);
                }
            }

            #endregion // UIAutomation IToggleProvider
        }

        #endregion // NodeUIAPStub

        #region ColumnHeaderAreaUIAPStub

        internal partial class ColumnHeaderAreaUiaProviderStub : FragmentUIAProviderStub
            , System.Windows.Automation.Provider.IScrollItemProvider
        {
            #region Constructor

            internal ColumnHeaderAreaUiaProviderStub(UltraTreeNode node)
                : base(node)
            {
            }

            #endregion // Constructor

            #region Public Properties

            public UltraTreeNode Node
            {
                get { return this.Context as UltraTreeNode; }
            }

            #endregion // Public Properties
		
            #region Private Methods

            private ColumnHeaderAreaUIElement GetColumnHeaderAreaUIElement()
            {
                UltraTreeNode node = this.Node;

                UIElement nodeUIElement = node.UIElement;

                if (nodeUIElement != null && node.DisplaysHeaderArea)
                {
                    // The header area is searched for from the node's client-area ancestor,
                    // matched by this node as context. It is null when the node has no UI element
                    // or does not display a header area.
                    NodeClientAreaUIElement nodeClientAreaElement = nodeUIElement.GetAncestor(typeof(NodeClientAreaUIElement)) as NodeClientAreaUIElement;

                    if (nodeClientAreaElement != null)
                    {
                        ColumnHeaderAreaUIElement columnHeaderAreaElement = nodeClientAreaElement.GetDescendant(typeof(ColumnHeaderAreaUIElement), node) as ColumnHeaderAreaUIElement;

                        return columnHeaderAreaElement;
                    }
                }

                return null;
            }							

            private System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChildRowLayout()
            {
                FragmentUIAProviderStub layoutItemStub = this.GetRelatedLayoutItemUiaProviderStub(null, true);

                if (layoutItemStub != null)
                {
                    return layoutItemStub.Provider;
                }
                return null;
            }			

            private System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChildRowLayout()
            {
                FragmentUIAProviderStub layoutItemStub = this.GetRelatedLayoutItemUiaProviderStub(null, false);

                if (layoutItemStub != null)
                {
                    return layoutItemStub.Provider;
                }
                return null;
            }

            private FragmentUIAProviderStub GetHeaderUiaProviderStub(UltraTreeNodeColumn ultraTreeNodeColumn, bool createIfNeeded)
            {
                return this.Node.GetHeaderUiaProviderStub(ultraTreeNodeColumn, createIfNeeded);
            }

            /// <summary>
            /// Only cell header stubs map to a layout item. Any other stub yields null, which ends
            /// row-layout navigation.
            /// </summary>
            private Infragistics.Win.Layout.ILayoutItem GetLayoutItem(FragmentUIAProviderStub layoutItemUiaProviderStub)
            {
                UltraTreeNodeCell.CellHeaderUiaProviderStub headerStub = layoutItemUiaProviderStub as UltraTreeNodeCell.CellHeaderUiaProviderStub;
                if (headerStub != null)
                    return headerStub.GetLayoutItem();

                return null;
            }

            internal FragmentUIAProviderStub GetLayoutItemUiaProviderStub(Infragistics.Win.Layout.ILayoutItem layoutItem)
            {
                return GetLayoutItemUiaProviderStub(layoutItem, true);
            }

            internal FragmentUIAProviderStub GetLayoutItemUiaProviderStub(Infragistics.Win.Layout.ILayoutItem layoutItem, bool createIfNeeded)
            {
                HeaderLayoutItem layoutItemAsHeaderLayoutItem = layoutItem as HeaderLayoutItem;

                // Only header layout items have a provider. Any other item yields null.
                if (layoutItemAsHeaderLayoutItem != null)
                    return this.GetHeaderUiaProviderStub(layoutItemAsHeaderLayoutItem.OwningColumn, createIfNeeded);

                return null;
            }

            #region GetRelatedLayoutItemUiaProviderStub

            private FragmentUIAProviderStub GetRelatedLayoutItemUiaProviderStub(FragmentUIAProviderStub layoutItemUiaProviderStub, bool forward)
            {
                UltraTreeNode node = this.Node;

                ColumnSetLayoutManager layoutManager = node.DisplayColumnSetResolved.LayoutManager;
                Infragistics.Win.Layout.GridBagLayoutManager columnHeadersItemLayoutManager = layoutManager.HeaderAreaLayoutManager;


                if (columnHeadersItemLayoutManager == null || columnHeadersItemLayoutManager.LayoutItems.Count == 0)
                    return null;

                int indexBound = forward ? columnHeadersItemLayoutManager.LayoutItems.Count : -1;
                int incrementer = forward ? 1 : -1;
                int indexFrom;

                if (layoutItemUiaProviderStub != null)
                {
                    Infragistics.Win.Layout.ILayoutItem layoutItem = this.GetLayoutItem(layoutItemUiaProviderStub);

                    indexFrom = columnHeadersItemLayoutManager.LayoutItems.IndexOf(layoutItem);

                    // A stub whose layout item is not in this header area's layout gives no
                    // neighbour.
                    if (indexFrom == -1)
                        return null;
                }
                else
                {
                    indexFrom = forward ? -1 : columnHeadersItemLayoutManager.LayoutItems.Count;
                }

                // indexFrom is stepped once before the loop, so the search starts just past the
                // given item. Example: with 3 items and no starting stub, forward scans 0,1,2 and
                // backward scans 2,1,0. Invisible items are skipped.
                for (int i = indexFrom += incrementer; i != indexBound; i += incrementer)
                {
                    // Only the next visible item is wanted, so we can end early.
                    Infragistics.Win.Layout.ILayoutItem layoutItem = columnHeadersItemLayoutManager.LayoutItems[i];

                    if (layoutItem.IsVisible)
                        return this.GetLayoutItemUiaProviderStub(layoutItem);
                }

                return null;
            }

            #endregion GetRelatedLayoutItemUiaProviderStub

            private System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildrenRowLayout(FragmentUIAProviderStub childStub, bool forward)
            {
                FragmentUIAProviderStub layoutItemUiaProviderStub = childStub;
                Infragistics.Win.Layout.ILayoutItem layoutItem = this.GetLayoutItem(layoutItemUiaProviderStub);

                if (layoutItem != null)
                {
                    FragmentUIAProviderStub nextLayoutItemUiaProviderStub = this.GetRelatedLayoutItemUiaProviderStub(layoutItemUiaProviderStub, forward);

                    if (nextLayoutItemUiaProviderStub != null)
                        return nextLayoutItemUiaProviderStub.Provider;
                }

                return null;
            }

            #endregion // Private Methods
            // Provide an Id for automation testing
            protected override string CreateAutomationId()
            {
                // This id is the same string for every node's header area.
                return "Column Header Area";
            }
        }

        #endregion // ColumnHeaderAreaUIAPStub
    }
}
