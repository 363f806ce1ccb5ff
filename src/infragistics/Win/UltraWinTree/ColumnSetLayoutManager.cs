using System;
using System.Collections;
using System.Drawing;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Lays out a column set: the cells of a node's row and the headers of the header area, each a grid bag
	/// of the visible columns side by side at their widths.
	/// </summary>
	public class ColumnSetLayoutManager : ILayoutContainer
	{
		#region Constructor

		internal ColumnSetLayoutManager( UltraTreeColumnSet columnSet )
		{
			this.columnSet = columnSet;
		}

		#endregion Constructor

		#region HeaderAreaLayoutManager

		/// <summary>
		/// The layout of the header area: one <see cref="HeaderLayoutItem"/> per column, in column order.
		/// </summary>
		public GridBagLayoutManager HeaderAreaLayoutManager
		{
			get
			{
				this.VerifyLayoutItems( );
				return this.headerAreaLayoutManager;
			}
		}

		#endregion HeaderAreaLayoutManager

		#region CellAreaLayoutManager

		/// <summary>
		/// The layout of a node's cells: the columns themselves, in column order.
		/// </summary>
		public GridBagLayoutManager CellAreaLayoutManager
		{
			get
			{
				this.VerifyLayoutItems( );
				return this.cellAreaLayoutManager;
			}
		}

		#endregion CellAreaLayoutManager

		#region PreferredNodeSize

		/// <summary>
		/// The size of a node's row of cells: the visible columns' widths added up, one cell high.
		/// </summary>
		public Size PreferredNodeSize
		{
			get { return new Size( this.CellAreaLayoutManager.CalculatePreferredSize( ).Width, this.CellHeight ); }
		}

		#endregion PreferredNodeSize

		#region PreferredHeaderSize

		/// <summary>
		/// The size of the header area.
		/// </summary>
		public Size PreferredHeaderSize
		{
			get { return new Size( this.HeaderAreaLayoutManager.CalculatePreferredSize( ).Width, this.HeaderHeight ); }
		}

		#endregion PreferredHeaderSize

		#region CellHeight / HeaderHeight

		internal const int DefaultRowHeight = 18;

		// A line of the tree's font with room for the cell's borders and the editor's padding.
		internal int CellHeight
		{
			get
			{
				UltraTree tree = this.columnSet.Control;
				return null != tree ? tree.Font.Height + 6 : ColumnSetLayoutManager.DefaultRowHeight;
			}
		}

		internal int HeaderHeight
		{
			get { return this.CellHeight + 2; }
		}

		#endregion CellHeight / HeaderHeight

		#region Dirty

		internal void Dirty( )
		{
			this.itemsVersion = -1;
		}

		#endregion Dirty

		#region GetCellRects

		internal Hashtable GetCellRects( Rectangle rowRect )
		{
			Hashtable rects = this.GetItemRects( this.CellAreaLayoutManager, rowRect );

			foreach ( UltraTreeNodeColumn column in this.columnSet.VisibleColumns )
			{
				if ( !rects.ContainsKey( column ) )
					continue;

				ColumnInsets insets = column.LayoutInfo.CellInsets;
				Rectangle rect = (Rectangle)rects[ column ];
				rects[ column ] = Rectangle.FromLTRB( rect.Left + insets.Left, rect.Top + insets.Top,
					Math.Max( rect.Left + insets.Left, rect.Right - insets.Right ), Math.Max( rect.Top + insets.Top, rect.Bottom - insets.Bottom ) );
			}

			return rects;
		}

		#endregion GetCellRects

		#region GetHeaderRects

		internal Hashtable GetHeaderRects( Rectangle areaRect )
		{
			Hashtable itemRects = this.GetItemRects( this.HeaderAreaLayoutManager, areaRect );
			Hashtable rects = new Hashtable( );

			foreach ( DictionaryEntry entry in itemRects )
				rects[ ( (HeaderLayoutItem)entry.Key ).OwningColumn ] = entry.Value;

			return rects;
		}

		#endregion GetHeaderRects

		#region PositionCellElements

		internal void PositionCellElements( NodeSelectableAreaUIElement parent, UIElementsCollection oldElements, Rectangle rowRect )
		{
			Hashtable rects = this.GetCellRects( rowRect );

			foreach ( UltraTreeNodeColumn column in this.columnSet.VisibleColumns )
			{
				UltraTreeNodeCellUIElement cellElement = (UltraTreeNodeCellUIElement)ColumnSetLayoutManager.ExtractColumnElement( oldElements, typeof( UltraTreeNodeCellUIElement ), column );

				// a new element initializes itself with the parent's node and the column
				if ( null == cellElement )
					cellElement = new UltraTreeNodeCellUIElement( parent, column );
				else
					cellElement.Initialize( parent.Node, column );

				cellElement.Rect = (Rectangle)rects[ column ];
				cellElement.DirtyChildElements( false );
				parent.ChildElements.Add( cellElement );
			}
		}

		#endregion PositionCellElements

		#region ExtractColumnElement

		// takes the old element of the type that shows the column out of the old elements, or answers null
		internal static UIElement ExtractColumnElement( UIElementsCollection oldElements, Type type, UltraTreeNodeColumn column )
		{
			for ( int i = 0; null != oldElements && i < oldElements.Count; i++ )
			{
				UIElement element = oldElements[ i ];
				if ( type.IsInstanceOfType( element ) && element.GetContext( typeof( UltraTreeNodeColumn ), false ) == column )
				{
					oldElements.RemoveAt( i );
					return element;
				}
			}

			return null;
		}

		#endregion ExtractColumnElement

		#region ILayoutContainer

		Rectangle ILayoutContainer.GetBounds( object containerContext )
		{
			return ( (LayoutPass)containerContext ).Bounds;
		}

		void ILayoutContainer.PositionItem( ILayoutItem item, Rectangle itemRect, object containerContext )
		{
			( (LayoutPass)containerContext ).Rects[ item ] = itemRect;
		}

		#endregion ILayoutContainer

		#region Private Methods

		private Hashtable GetItemRects( GridBagLayoutManager layoutManager, Rectangle bounds )
		{
			LayoutPass pass = new LayoutPass( );
			pass.Bounds = bounds;
			layoutManager.LayoutContainer( this, pass );
			return pass.Rects;
		}

		private void VerifyLayoutItems( )
		{
			if ( null != this.headerAreaLayoutManager && this.itemsVersion == this.columnSet.ColumnsCollectionVersion )
				return;

			this.itemsVersion = this.columnSet.ColumnsCollectionVersion;

			if ( null == this.headerAreaLayoutManager )
			{
				this.headerAreaLayoutManager = new GridBagLayoutManager( );
				this.cellAreaLayoutManager = new GridBagLayoutManager( );
			}

			// Keep the header items of columns that stay, so that their UI Automation stubs stay valid.
			Hashtable headerItems = new Hashtable( );
			foreach ( HeaderLayoutItem item in this.headerAreaLayoutManager.LayoutItems )
				headerItems[ item.OwningColumn ] = item;

			this.headerAreaLayoutManager.LayoutItems.Clear( );
			this.cellAreaLayoutManager.LayoutItems.Clear( );

			foreach ( UltraTreeNodeColumn column in this.columnSet.Columns )
			{
				HeaderLayoutItem headerItem = headerItems[ column ] as HeaderLayoutItem;
				this.headerAreaLayoutManager.LayoutItems.Add( null != headerItem ? headerItem : new HeaderLayoutItem( column ) );
				this.cellAreaLayoutManager.LayoutItems.Add( column );
			}
		}

		#endregion Private Methods

		#region LayoutPass

		private class LayoutPass
		{
			internal Rectangle Bounds;
			internal Hashtable Rects = new Hashtable( );
		}

		#endregion LayoutPass

		#region Private Variables

		private UltraTreeColumnSet columnSet;
		private GridBagLayoutManager headerAreaLayoutManager;
		private GridBagLayoutManager cellAreaLayoutManager;
		private int itemsVersion = -1;

		#endregion Private Variables
	}
}
