/*
 * Keeps the tree's vertical and horizontal scroll state in two ScrollBarInfo objects and mirrors
 * each onto a Windows Forms scroll bar placed in the tree's controls. Recalc measures the visible
 * nodes, picks the shown bars from the tree's Scrollable setting, sets both ranges and positions
 * the bars. Vertical values are indexes into the visible nodes and move the tree's TopNode;
 * horizontal values are pixels and make the tree rebuild its elements and repaint. A user scroll
 * sets the ScrollBarInfo, whose ValueChanged handler pushes the state back onto the bar, and the
 * syncing flag stops those pushes from feeding back.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinTree
{
	internal class TreeScrollbarControl
	{
		#region Constructor

		internal TreeScrollbarControl( UltraTree tree )
		{
			this.tree = tree;

			this.verticalScroll = new ScrollBarInfo( Orientation.Vertical );
			this.horizontalScroll = new ScrollBarInfo( Orientation.Horizontal );
			// A vertical step of 1 moves the top node by one visible node; a horizontal step moves
			// 16 pixels.
			this.verticalScroll.SmallChange = 1;
			this.horizontalScroll.SmallChange = 16;
			this.verticalScroll.ValueChanged += new EventHandler( this.OnVerticalValueChanged );
			this.horizontalScroll.ValueChanged += new EventHandler( this.OnHorizontalValueChanged );

			this.vScrollBar = new VScrollBar( );
			this.hScrollBar = new HScrollBar( );
			this.vScrollBar.Visible = false;
			this.hScrollBar.Visible = false;
			this.vScrollBar.TabStop = false;
			this.hScrollBar.TabStop = false;
			this.vScrollBar.Scroll += new ScrollEventHandler( this.OnScrollBarScroll );
			this.hScrollBar.Scroll += new ScrollEventHandler( this.OnScrollBarScroll );

			tree.Controls.Add( this.vScrollBar );
			tree.Controls.Add( this.hScrollBar );
		}

		#endregion Constructor

		#region Properties

		internal ScrollBarInfo VerticalScroll
		{
			get { return this.verticalScroll; }
		}

		internal ScrollBarInfo HorizontalScroll
		{
			get { return this.horizontalScroll; }
		}

		internal int HScrollPosition
		{
			get { return this.horizontalScroll.Value; }
			set { this.horizontalScroll.Value = value; }
		}

		internal bool IsVerticalScrollbarVisible
		{
			get { return this.showVertical; }
		}

		internal bool IsHorizontalScrollbarVisible
		{
			get { return this.showHorizontal; }
		}

		internal int VerticalScrollbarWidth
		{
			get { return SystemInformation.VerticalScrollBarWidth; }
		}

		internal int HorizontalScrollbarHeight
		{
			get { return SystemInformation.HorizontalScrollBarHeight; }
		}

		#endregion Properties

		#region Recalc

		// Recomputes both scrollbars, which one shows, and places them.
		internal void Recalc( )
		{
			// A call made while Recalc is already running returns at once instead of recursing.
			if ( this.inRecalc )
				return;

			this.inRecalc = true;
			try
			{
				Scrollbar scrollable = this.tree.ScrollableResolvedInternal;
				Rectangle area = this.GetAreaInsideBorders( );

				int contentHeight = this.GetContentHeight( );
				int contentWidth = this.GetContentWidth( );

				// Showing one scrollbar narrows the room for the other, so decide twice.
				bool vertical = false, horizontal = false;
				// Each pass works from the previous pass's choices. Example with ShowIfNeeded,
				// area 200x100, content 190 wide and 150 high, bar width 17: pass one shows only
				// the vertical bar (150 > 100, 190 <= 200); pass two has 183 of width left, so 190
				// > 183 adds the horizontal bar.
				for ( int pass = 0; pass < 2; pass++ )
				{
					int height = area.Height - ( horizontal ? this.HorizontalScrollbarHeight : 0 );
					int width = area.Width - ( vertical ? this.VerticalScrollbarWidth : 0 );

					vertical = TreeScrollbarControl.ShowsScrollbar( scrollable, true, contentHeight > height );
					horizontal = TreeScrollbarControl.ShowsScrollbar( scrollable, false, contentWidth > width );
				}

				this.showVertical = vertical;
				this.showHorizontal = horizontal;

				this.RecalcVScroll( );
				this.RecalcHScroll( contentWidth );
				this.PositionScrollBars( area );
			}
			finally
			{
				this.inRecalc = false;
			}
		}

		// The vertical range: the top node can go down until the last node is at the bottom
		// (ScrollToLastItem) or until the last node is the top node (ScrollToFill).
		internal void RecalcVScroll( )
		{
			int fitAtEnd;
			// fitAtEnd is the number of last nodes that fit on one page and becomes the page size.
			int maximum = this.GetMaxTopIndex( out fitAtEnd );

			this.verticalScroll.Minimum = 0;
			// An empty tree can give -1 here, which is clamped to 0.
			this.verticalScroll.Maximum = Math.Max( maximum, 0 );
			this.verticalScroll.LargeChange = Math.Max( fitAtEnd, 1 );
			this.verticalScroll.Enabled = this.tree.Enabled;

			UltraTreeNode top = this.tree.TopNode;
			// While syncing, OnVerticalValueChanged only updates the bar and does not set TopNode
			// back from the value.
			this.syncing = true;
			try
			{
				this.verticalScroll.Value = null != top ? top.VisibleIndex : 0;
			}
			finally
			{
				this.syncing = false;
			}

			this.SyncScrollBar( this.vScrollBar, this.verticalScroll );
		}

		// The largest visible index the top node may have, -1 without visible nodes.
		internal int GetMaxTopIndex( )
		{
			int fitAtEnd;
			return this.GetMaxTopIndex( out fitAtEnd );
		}

		private int GetMaxTopIndex( out int fitAtEnd )
		{
			ArrayList visibleNodes = this.tree.VisibleNodesArray;
			int count = visibleNodes.Count;
			int height = this.tree.ViewableArea.Height;

			fitAtEnd = 0;
			int used = 0;
			// Walks up from the last visible node, adding heights until they overflow the viewable
			// height. The first node always counts, even if taller than the view. Example: ten
			// 20-pixel nodes, height 50: 20 and 40 fit, 60 stops, so fitAtEnd is 2.
			for ( int i = count - 1; i >= 0; i-- )
			{
				used += ( (UltraTreeNode)visibleNodes[ i ] ).ItemHeightResolved;
				if ( used > height && fitAtEnd > 0 )
					break;

				fitAtEnd++;
			}

			// With that example, ScrollToFill allows top index 9 (the last node at the top),
			// otherwise 10 - 2 = 8 (the last two nodes fill the bottom).
			return ScrollBounds.ScrollToFill == this.tree.ScrollBoundsResolved ? count - 1 : count - fitAtEnd;
		}

		// The horizontal range: the widest visible node against the viewable width, in pixels.
		internal void RecalcHScroll( )
		{
			// A hidden horizontal bar passes 0, which gives a range of 0.
			this.RecalcHScroll( this.showHorizontal ? this.GetContentWidth( ) : 0 );
		}

		private void RecalcHScroll( int contentWidth )
		{
			int width = this.tree.ViewableArea.Width;

			this.horizontalScroll.Minimum = 0;
			// The maximum is the overflow in pixels: content 500 wide in a 300-wide view gives
			// 200, with a page of 300.
			this.horizontalScroll.Maximum = this.showHorizontal ? Math.Max( contentWidth - width, 0 ) : 0;
			this.horizontalScroll.LargeChange = Math.Max( width, 1 );
			this.horizontalScroll.Enabled = this.tree.Enabled;

			this.SyncScrollBar( this.hScrollBar, this.horizontalScroll );
		}

		// Elements under the scroll bars, so that hit tests over them find a ScrollBarUIElement.
		internal void AddElements( UIElement parent )
		{
			if ( this.showVertical )
				parent.ChildElements.Add( new ScrollBarUIElement( parent, this.verticalScroll ) { Rect = this.vScrollBar.Bounds } );
			if ( this.showHorizontal )
				parent.ChildElements.Add( new ScrollBarUIElement( parent, this.horizontalScroll ) { Rect = this.hScrollBar.Bounds } );
		}

		#endregion Recalc

		#region Scrolling

		// Scrolls the top node by the given number of visible nodes (negative is up).
		internal void ScrollLines( int lines )
		{
			this.verticalScroll.Value = this.verticalScroll.Value + lines;
		}

		private void OnVerticalValueChanged( object sender, EventArgs e )
		{
			// The bar is updated even during syncing; only the TopNode change is skipped.
			this.SyncScrollBar( this.vScrollBar, this.verticalScroll );

			if ( this.syncing )
				return;

			ArrayList visibleNodes = this.tree.VisibleNodesArray;
			int index = this.verticalScroll.Value;
			// A value outside the visible nodes leaves TopNode as it is.
			if ( index >= 0 && index < visibleNodes.Count )
				this.tree.TopNode = (UltraTreeNode)visibleNodes[ index ];
		}

		private void OnHorizontalValueChanged( object sender, EventArgs e )
		{
			this.SyncScrollBar( this.hScrollBar, this.horizontalScroll );

			this.tree.DirtyTreeElement( );
			this.tree.Invalidate( );
		}

		private void OnScrollBarScroll( object sender, ScrollEventArgs e )
		{
			if ( this.syncing )
				return;

			// The user's new value goes to the ScrollBarInfo, and its ValueChanged handler does
			// the scrolling.
			if ( sender == this.vScrollBar )
				this.verticalScroll.Value = e.NewValue;
			else
				this.horizontalScroll.Value = e.NewValue;
		}

		#endregion Scrolling

		#region Helpers

		// Whether a Scrollable setting shows the vertical or horizontal scrollbar, given whether it is needed.
		private static bool ShowsScrollbar( Scrollbar scrollable, bool vertical, bool needed )
		{
			// Show shows both bars, ShowIfNeeded each as needed, ShowVertical only the vertical
			// bar, ShowVerticalIfNeeded only the vertical bar when needed; any other value shows
			// none.
			switch ( scrollable )
			{
				case Scrollbar.Show:
					return true;
				case Scrollbar.ShowIfNeeded:
					return needed;
				case Scrollbar.ShowVertical:
					return vertical;
				case Scrollbar.ShowVerticalIfNeeded:
					return vertical && needed;
				default:
					return false;
			}
		}

		// The tree's area inside its borders, which the scrollbars and the viewable area share.
		internal Rectangle GetAreaInsideBorders( )
		{
			Rectangle area = this.tree.UIElement.RectInsideBorders;
			return area.IsEmpty ? this.tree.ClientRectangle : area;
		}

		private int GetContentHeight( )
		{
			int height = 0;
			foreach ( UltraTreeNode node in this.tree.VisibleNodesArray )
				height += node.ItemHeightResolved;

			return height;
		}

		private int GetContentWidth( )
		{
			int width = 0;
			foreach ( UltraTreeNode node in this.tree.VisibleNodesArray )
				width = Math.Max( width, node.OverallLeft + node.Size.Width );

			return width;
		}

		// Shows the ScrollBarInfo's state on a Windows Forms scroll bar, whose largest reachable value is
		// Maximum - LargeChange + 1.
		private void SyncScrollBar( ScrollBar scrollBar, ScrollBarInfo info )
		{
			// The earlier flag is restored rather than cleared, because this can run inside an
			// outer sync, such as the value change made in RecalcVScroll.
			bool wasSyncing = this.syncing;
			this.syncing = true;
			try
			{
				int largeChange = Math.Max( info.LargeChange, 1 );
				scrollBar.Minimum = info.Minimum;
				// Example: Maximum 8 and LargeChange 2 give a bar Maximum of 9, whose largest
				// reachable value is 9 - 2 + 1 = 8, matching the info.
				scrollBar.Maximum = info.Maximum + largeChange - 1;
				scrollBar.LargeChange = largeChange;
				scrollBar.SmallChange = Math.Max( info.SmallChange, 1 );
				scrollBar.Value = info.Value;
				scrollBar.Enabled = info.EnabledResolved;
			}
			finally
			{
				this.syncing = wasSyncing;
			}
		}

		private void PositionScrollBars( Rectangle area )
		{
			int vWidth = this.VerticalScrollbarWidth;
			int hHeight = this.HorizontalScrollbarHeight;
			// When both bars show, each is shortened by the other's size so they do not overlap in
			// the corner. Bounds are set even for a hidden bar.
			int bottom = area.Bottom - ( this.showHorizontal ? hHeight : 0 );
			int right = area.Right - ( this.showVertical ? vWidth : 0 );

			this.vScrollBar.Bounds = new Rectangle( area.Right - vWidth, area.Top, vWidth, Math.Max( bottom - area.Top, 0 ) );
			this.hScrollBar.Bounds = new Rectangle( area.Left, area.Bottom - hHeight, Math.Max( right - area.Left, 0 ), hHeight );
			this.vScrollBar.Visible = this.showVertical;
			this.hScrollBar.Visible = this.showHorizontal;
		}

		#endregion Helpers

		#region Private Variables

		private UltraTree tree;
		private ScrollBarInfo verticalScroll;
		private ScrollBarInfo horizontalScroll;
		private VScrollBar vScrollBar;
		private HScrollBar hScrollBar;
		private bool showVertical;
		private bool showHorizontal;
		/// <summary>
		/// True while a bar is being updated from a ScrollBarInfo or the vertical value is being
		/// set from the top node.
		/// </summary>
		private bool syncing;
		private bool inRecalc;

		#endregion Private Variables
	}
}
