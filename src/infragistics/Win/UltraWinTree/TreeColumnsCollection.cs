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

		#region Add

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
