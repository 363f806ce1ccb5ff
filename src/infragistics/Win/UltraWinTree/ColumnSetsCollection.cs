using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The column sets of a tree's <see cref="UltraTreeColumnSettings"/>, keyed by their keys.
	/// </summary>
	public class ColumnSetsCollection : KeyedSubObjectsCollectionBase
	{
		#region Constructor

		internal ColumnSetsCollection( UltraTreeColumnSettings columnSettings )
		{
			this.columnSettings = columnSettings;
		}

		#endregion Constructor

		#region IsReadOnly

		/// <summary>
		/// Column sets can be added and removed.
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
			get { return 4; }
		}

		#endregion InitialCapacity

		#region Item

		/// <summary>
		/// The column set at an index.
		/// </summary>
		public UltraTreeColumnSet this[ int index ]
		{
			get { return (UltraTreeColumnSet)this.GetItem( index ); }
		}

		/// <summary>
		/// The column set with a key, or null.
		/// </summary>
		public UltraTreeColumnSet this[ string key ]
		{
			get { return this.GetItem( key ) as UltraTreeColumnSet; }
		}

		#endregion Item

		#region Add

		/// <summary>
		/// Adds a new column set with a key and returns it.
		/// </summary>
		public UltraTreeColumnSet Add( string key )
		{
			UltraTreeColumnSet columnSet = new UltraTreeColumnSet( key );
			this.Add( columnSet );
			return columnSet;
		}

		/// <summary>
		/// Adds a column set; returns its index.
		/// </summary>
		public int Add( UltraTreeColumnSet columnSet )
		{
			if ( null == columnSet )
				throw new ArgumentNullException( "columnSet" );

			if ( this.Contains( columnSet ) )
				return this.IndexOf( columnSet );

			string key = columnSet.Key;
			if ( null != key && key.Length > 0 && this.Exists( key ) )
				throw new ArgumentException( "A column set with the key '" + key + "' already exists.", "columnSet" );

			int index = this.InternalAdd( columnSet );
			columnSet.InitColumnSettings( this.columnSettings );
			columnSet.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange( PropertyIds.ColumnSets );
			return index;
		}

		#endregion Add

		#region Remove

		/// <summary>
		/// Removes a column set.
		/// </summary>
		public void Remove( UltraTreeColumnSet columnSet )
		{
			if ( null == columnSet || !this.Contains( columnSet ) )
				return;

			columnSet.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove( columnSet );
			columnSet.InitColumnSettings( null );
			this.columnSettings.OnColumnSetRemoved( columnSet );
			this.NotifyPropChange( PropertyIds.ColumnSets );
		}

		/// <summary>
		/// Removes the column set at an index.
		/// </summary>
		public void RemoveAt( int index )
		{
			this.Remove( this[ index ] );
		}

		#endregion Remove

		#region OnSubObjectPropChanged

		/// <summary>
		/// A column set changed: passes the change on.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.ColumnSets, propChange );
		}

		#endregion OnSubObjectPropChanged

		#region Private Variables

		private UltraTreeColumnSettings columnSettings;

		#endregion Private Variables
	}
}
