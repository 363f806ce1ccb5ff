// Stand-in for Infragistics.Win.Layout.GridBagLayoutManager and LayoutItemsCollection (vendor framework,
// not shipped here). The plainest grid bag: the visible items side by side in order, each at its
// preferred width and the container's full height.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.Layout
{
	public class GridBagLayoutManager
	{
		#region Constructor

		public GridBagLayoutManager( )
		{
			this.layoutItems = new LayoutItemsCollection( );
		}

		#endregion Constructor

		#region LayoutItems

		public LayoutItemsCollection LayoutItems
		{
			get { return this.layoutItems; }
		}

		#endregion LayoutItems

		#region CalculatePreferredSize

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
		/// Each visible item gets its preferred width and the container's full height, placed left
		/// to right from the left edge in collection order. This stub ignores grid-bag constraints;
		/// the library's GridBagLayoutManager places items in rows and columns by their origins,
		/// spans and weights.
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

	public class LayoutItemsCollection : IEnumerable
	{
		#region Count

		public int Count
		{
			get { return this.items.Count; }
		}

		#endregion Count

		#region Indexer

		public ILayoutItem this[ int index ]
		{
			get { return this.items[ index ]; }
		}

		#endregion Indexer

		#region Add

		public int Add( ILayoutItem item )
		{
			this.items.Add( item );
			return this.items.Count - 1;
		}

		#endregion Add

		#region Clear

		public void Clear( )
		{
			this.items.Clear( );
		}

		#endregion Clear

		#region IndexOf

		public int IndexOf( ILayoutItem item )
		{
			return this.items.IndexOf( item );
		}

		#endregion IndexOf

		#region GetEnumerator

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
