// Stand-in for Infragistics.Win.Layout.GridBagLayoutManager and LayoutItemsCollection (vendor framework,
// not shipped here). The plainest grid bag: the visible items side by side in order, each at its
// preferred width and the container's full height.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// Lays its items out side by side, in order, at their preferred widths.
	/// </summary>
	public class GridBagLayoutManager
	{
		#region Constructor

		/// <summary>
		/// Creates a layout manager with no items.
		/// </summary>
		public GridBagLayoutManager( )
		{
			this.layoutItems = new LayoutItemsCollection( );
		}

		#endregion Constructor

		#region LayoutItems

		/// <summary>
		/// The items, in layout order.
		/// </summary>
		public LayoutItemsCollection LayoutItems
		{
			get { return this.layoutItems; }
		}

		#endregion LayoutItems

		#region CalculatePreferredSize

		/// <summary>
		/// The size the items need: the sum of the visible items' preferred widths and the largest preferred height.
		/// </summary>
		public Size CalculatePreferredSize( )
		{
			Size size = Size.Empty;

			foreach ( ILayoutItem item in this.layoutItems )
			{
				if ( !item.IsVisible )
					continue;

				Size itemSize = item.PreferredSize;
				size.Width += itemSize.Width;
				size.Height = Math.Max( size.Height, itemSize.Height );
			}

			return size;
		}

		#endregion CalculatePreferredSize

		#region LayoutContainer

		/// <summary>
		/// Places the visible items in the container's bounds from left to right, each at its preferred width.
		/// </summary>
		public void LayoutContainer( ILayoutContainer container, object containerContext )
		{
			Rectangle bounds = container.GetBounds( containerContext );
			int x = bounds.Left;

			foreach ( ILayoutItem item in this.layoutItems )
			{
				if ( !item.IsVisible )
					continue;

				int width = item.PreferredSize.Width;
				container.PositionItem( item, new Rectangle( x, bounds.Top, width, bounds.Height ), containerContext );
				x += width;
			}
		}

		#endregion LayoutContainer

		#region Private Variables

		private LayoutItemsCollection layoutItems;

		#endregion Private Variables
	}

	/// <summary>
	/// The items of a GridBagLayoutManager, in layout order.
	/// </summary>
	public class LayoutItemsCollection : IEnumerable
	{
		#region Count

		/// <summary>
		/// The number of items.
		/// </summary>
		public int Count
		{
			get { return this.items.Count; }
		}

		#endregion Count

		#region Indexer

		/// <summary>
		/// The item at an index.
		/// </summary>
		public ILayoutItem this[ int index ]
		{
			get { return this.items[ index ]; }
		}

		#endregion Indexer

		#region Add

		/// <summary>
		/// Adds an item at the end and returns its index.
		/// </summary>
		public int Add( ILayoutItem item )
		{
			this.items.Add( item );
			return this.items.Count - 1;
		}

		#endregion Add

		#region Remove

		/// <summary>
		/// Removes an item.
		/// </summary>
		public void Remove( ILayoutItem item )
		{
			this.items.Remove( item );
		}

		#endregion Remove

		#region Clear

		/// <summary>
		/// Removes all items.
		/// </summary>
		public void Clear( )
		{
			this.items.Clear( );
		}

		#endregion Clear

		#region IndexOf

		/// <summary>
		/// The index of an item, or -1.
		/// </summary>
		public int IndexOf( ILayoutItem item )
		{
			return this.items.IndexOf( item );
		}

		#endregion IndexOf

		#region GetEnumerator

		/// <summary>
		/// Enumerates the items in order.
		/// </summary>
		public IEnumerator GetEnumerator( )
		{
			return this.items.GetEnumerator( );
		}

		#endregion GetEnumerator

		#region Private Variables

		private List<ILayoutItem> items = new List<ILayoutItem>( );

		#endregion Private Variables
	}
}
