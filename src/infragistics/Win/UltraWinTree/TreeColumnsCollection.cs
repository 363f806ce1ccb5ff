using System;
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The columns of an <see cref="UltraTreeColumnSet"/>, keyed by their keys.
	/// </summary>
	public class TreeColumnsCollection : KeyedSubObjectsCollectionBase
	{
		#region Constructor

		internal TreeColumnsCollection( UltraTreeColumnSet columnSet )
		{
			this.columnSet = columnSet;
		}

		#endregion Constructor

		#region ColumnSet

		/// <summary>
		/// The column set that owns the columns.
		/// </summary>
		public UltraTreeColumnSet ColumnSet
		{
			get { return this.columnSet; }
		}

		#endregion ColumnSet

		#region IsReadOnly

		/// <summary>
		/// Columns can be added and removed.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		#endregion IsReadOnly

		#region InitialCapacity

		/// <summary>
		/// The initial capacity of the list.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 10; }
		}

		#endregion InitialCapacity

		#region Item [ int ]

		/// <summary>
		/// The column at an index.
		/// </summary>
		public UltraTreeNodeColumn this[ int index ]
		{
			get { return (UltraTreeNodeColumn)this.GetItem( index ); }
		}

		#endregion Item [ int ]

		#region Item [ string ]

		/// <summary>
		/// The column with a key, or null.
		/// </summary>
		public UltraTreeNodeColumn this[ string key ]
		{
			get { return this.GetItem( key ) as UltraTreeNodeColumn; }
		}

		#endregion Item [ string ]

		#region Add

		/// <summary>
		/// Adds a new column with a key (its text is the key) and returns it.
		/// </summary>
		public UltraTreeNodeColumn Add( string key )
		{
			UltraTreeNodeColumn column = new UltraTreeNodeColumn( key );
			this.Add( column );
			return column;
		}

		/// <summary>
		/// Adds a new column with a key and a header text and returns it.
		/// </summary>
		public UltraTreeNodeColumn Add( string key, string text )
		{
			UltraTreeNodeColumn column = this.Add( key );
			column.Text = text;
			return column;
		}

		/// <summary>
		/// Adds a column that belongs to no other column set; returns its index.
		/// </summary>
		public int Add( UltraTreeNodeColumn column )
		{
			if ( null == column )
				throw new ArgumentNullException( "column" );

			if ( this.Contains( column ) )
				return this.IndexOf( column );

			if ( null != column.ColumnSet && column.ColumnSet != this.columnSet )
				throw new ArgumentException( "The column belongs to another column set.", "column" );

			string key = column.Key;
			if ( null != key && key.Length > 0 && this.Exists( key ) )
				throw new ArgumentException( "A column with the key '" + key + "' already exists.", "column" );

			int index = this.InternalAdd( column );
			column.InitColumnSet( this.columnSet );
			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.OnColumnsChanged( );
			return index;
		}

		#endregion Add

		#region Remove

		/// <summary>
		/// Removes a column; its cell values are dropped from the nodes and it leaves the sort.
		/// </summary>
		public void Remove( UltraTreeNodeColumn column )
		{
			if ( null == column || !this.Contains( column ) )
				return;

			SortedColumnsCollection sortedColumns = this.columnSet.SortedColumns;
			if ( sortedColumns.Contains( column ) )
			{
				sortedColumns.RemoveHelper( column, false );
				sortedColumns.BumpVersion( );
			}

			column.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			// the column keeps its column set: VerifyCachedCellValues takes a node's values of another set for a set change
			this.InternalRemove( column );
			this.OnColumnsChanged( );
		}

		/// <summary>
		/// Removes the column with a key.
		/// </summary>
		public void Remove( string key )
		{
			this.Remove( this[ key ] );
		}

		/// <summary>
		/// Removes the column at an index.
		/// </summary>
		public void RemoveAt( int index )
		{
			this.Remove( this[ index ] );
		}

		#endregion Remove

		#region Clear

		/// <summary>
		/// Removes every column.
		/// </summary>
		public void Clear( )
		{
			for ( int i = this.Count - 1; i >= 0; i-- )
				this.Remove( this[ i ] );
		}

		#endregion Clear

		#region OnSubObjectPropChanged

		/// <summary>
		/// A column changed: passes the change on to the column set.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( PropertyIds.Visible.Equals( propChange.PropId ) )
				this.columnSet.VisibleColumns.Dirty( );

			this.NotifyPropChange( PropertyIds.Columns, propChange );
		}

		#endregion OnSubObjectPropChanged

		#region OnColumnsChanged

		private void OnColumnsChanged( )
		{
			this.columnSet.OnColumnsChanged( );
			this.NotifyPropChange( PropertyIds.Columns );
		}

		#endregion OnColumnsChanged

		#region Private Variables

		private UltraTreeColumnSet columnSet;

		#endregion Private Variables
	}
}
