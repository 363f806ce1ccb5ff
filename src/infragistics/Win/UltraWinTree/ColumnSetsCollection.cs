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

		#endregion Item

		#region Add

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
