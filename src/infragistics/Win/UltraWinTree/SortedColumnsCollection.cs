namespace Infragistics.Win.UltraWinTree
{
    using System;
    using System.Collections;
    using Infragistics.Win.UltraWinTree;
    using System.ComponentModel;
    using Infragistics.Shared;

	/// <summary>
	/// A collection of the columns by which the nodes are sorted.
	/// </summary>
	[ Serializable() ]
    public class SortedColumnsCollection : KeyedSubObjectsCollectionBase, System.Runtime.Serialization.ISerializable
    {
		/// <summary>
		/// Constructor.
		/// </summary>
		internal SortedColumnsCollection( UltraTreeColumnSet columnSet )
		{
			this.columnSet = columnSet;
		}

        #region Base Class Overrides

        #region ColumnSet

        /// <summary>
        /// Returns the column set to which this object belongs.
        /// </summary>
        [ Browsable(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraTreeColumnSet ColumnSet
		{
			get
			{
				return this.columnSet;
			}
		}
		#endregion // ColumnSet

		#region IsFixedSize

		/// <summary>
		/// Returns a value determining whether this collection has a fixed size.
		/// </summary>
		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}
		#endregion // IsFixedSize

		#region IsReadOnly

		/// <summary>
		/// Returns a value determing if this collection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		#endregion // IsReadOnly

		#region Item [ int ]
		/// <summary>
		/// Returns an UltraTreeNodeColumn at the specified index.
		/// </summary>
		public UltraTreeNodeColumn this[	int index	]
		{
			get
			{
				return this.GetItem( index ) as UltraTreeNodeColumn;
			}
		}
		#endregion // Item [ int ]

		#region Item [ string ]
		/// <summary>
		/// Returns an UltraTreeNodeColumn based on the specified key.
		/// </summary>
		public UltraTreeNodeColumn this[	string	key		]
		{
			get
			{
				return this.GetItem( key ) as UltraTreeNodeColumn;
			}
		}
		#endregion // Item [ string ]
		
        #endregion // Base Class Overrides

        #region Private Properties

        #region Control
		internal UltraTree Control
		{
			get
			{
				if ( null == this.columnSet )
					return null;

				return this.columnSet.Control;
			}
		}
		#endregion // Control

		#region SortVersion
		/// <summary>
		/// Version that is incremented whenever the sort is refreshed.
		/// </summary>
		internal int SortVersion
		{
			// Lets readers detect a refreshed sort by comparing it with a version they stored
			// earlier.
			get
			{
				return this.sortVersion;
			}
		}	
		#endregion // SortVersion

		#region InitialCapacity

		/// <summary>
		/// Returns the initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}
		#endregion // InitialCapacity

		#region IsClone
		/// <summary>
		/// Any instance that is not the column set's own SortedColumns counts as a clone, including
		/// one with no column set. Public changes to a clone edit it directly, while changes to the
		/// live collection go through the column set.
		/// </summary>
		private bool IsClone
		{
			get
			{
				if ( null != this.columnSet && 
					this.columnSet.SortedColumns == this )
					return false;

				return true;
			}
		}
		#endregion // IsClone

		#endregion // Private Properties	

        #region Private/Internal Methods

        #region VerifyColumns
		/// <summary>
		/// Walks backwards so that removing an entry doesn't shift one not yet checked. Needs a
		/// column set.
		/// </summary>
		internal void VerifyColumns()
		{
			for ( int i = this.Count - 1; i >= 0; i-- )
			{
				if ( this.columnSet.Columns.IndexOf( this[ i ] ) >= 0 )
					continue;

				this.RemoveAt( i );
			}
		}
		#endregion // VerifyColumns
		
		#region AddHelper
	
		/// <summary>
		/// Returns -1 when InsertHelper rejected the column because a different column already uses
		/// its key.
		/// </summary>
		internal int AddHelper( UltraTreeNodeColumn column, bool notify )
		{
			this.InsertHelper( this.Count, column, notify );
			return this.IndexOf( column );
		}
		#endregion // AddHelper

		#region InsertHelper
		/// <summary>
		/// A column already present, or one whose non-empty key is already used, is ignored without
		/// error. An added column is subscribed to so its property changes reach this collection,
		/// and RemoveHelper undoes the subscription.
		/// </summary>
		internal void InsertHelper( int index, UltraTreeNodeColumn column, bool notify )
		{
			if ( this.Contains( column ) )
				return;

			string key = column.Key;
			if ( null != key && key.Length > 0 && this.Exists( key ) )
				return;		

			this.InternalInsert( index, column );
            column.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( notify )
				this.NotifyPropChange( PropertyIds.SortedColumns );
		}
		#endregion // InsertHelper

		#region RemoveHelper

		internal void RemoveHelper( UltraTreeNodeColumn column, bool notify )
		{
            // Unsubscribed before removal, so a removed column no longer reports changes here.
            column.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove( column );

			if ( notify )
				this.NotifyPropChange( PropertyIds.SortedColumns );
		}
		#endregion // RemoveHelper

		#region BumpVersion
		internal void BumpVersion()
		{
			this.sortVersion++;
		}
		#endregion // BumpVersion

		#region InternalClear

		/// <summary>
		/// Removes without notification and leaves the columns' sort types as they are.
		/// </summary>
		internal void InternalClear()
		{
			for ( int i = this.Count - 1; i >= 0; i-- )
				this.RemoveHelper( this[i], false );
		}
		#endregion // InternalClear

		#region InitColumnSet

		/// <summary>
		/// Also points every contained column at the new column set.
		/// </summary>
		internal void InitColumnSet( UltraTreeColumnSet columnSet )
		{
			this.columnSet = columnSet;

			for ( int i = 0; i < this.Count; i++ )
			{
				UltraTreeNodeColumn column = this[i];
				column.InitColumnSet( columnSet );
			}
		}

		#endregion // InitColumnSet

        #region GetObjectData

		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
			// Count is written first under its own name. Each column goes under its index as a
			// string, "0", "1" and so on.
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Count", this.Count );

			// use string names for serialization of items added by
            // the user
			for ( int i = 0; i < this.Count; i++ )
			{
				Infragistics.Shared.Serialization.Utils.SerializeProperty( 
					info, i.ToString( ), this[i] );
			}

			this.SerializeTag( info );
		}
        #endregion // GetObjectData
		
		#region DeSerializationConstructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		protected SortedColumnsCollection( System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context  )
		{
			System.Runtime.Serialization.SerializationInfoEnumerator infoEnum = info.GetEnumerator( );

			while ( infoEnum.MoveNext( ) )
			{
				System.Runtime.Serialization.SerializationEntry entry = infoEnum.Current;
				// Columns are recognized by value type, not by name, so item order follows the
				// order of the serialized entries.
				if ( entry.Value is UltraTreeNodeColumn )
				{
					UltraTreeNodeColumn column = (UltraTreeNodeColumn)
						Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( UltraTreeNodeColumn ), null );

					if ( null != column )
                        this.InternalAdd(column);
				}
				else 
				{
					switch ( entry.Name )
					{
						case "Count" :
							// Count can only raise the capacity, never below 5. E.g. a stored
							// Count of 3 leaves 5, and a Count of 8 gives 8.
							this.initialCapacity = Math.Max( this.initialCapacity, 
								(int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( 
								entry, typeof( int ), this.initialCapacity ) );
							break;

						case "Tag" :
							this.DeserializeTag( info, "Tag" );
							break;
					}
				}
			}			
		}
		#endregion //DeSerializationConstructor

        #endregion // Private/Internal Methods

		
		#region Public
		#region Add

		/// <summary>
		/// Add a new column to the end of the collection. Adds the new column as ascending sorted.
		/// </summary>
		/// <param name="column">The column you want to add.</param>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden	) ]	
		public int Add( UltraTreeNodeColumn column )
		{
			return this.Add( column, true );
		}

		/// <summary>
		/// Add a new column to the end of the collection. Allows to specify ascending
		/// or descending sort order.
		/// </summary>
		/// <param name="column">The column to add.</param>
		/// <param name="ascending">If true sorts the column in ascending order. Otherwise if specified falass, then sorts the column in descending order.</param>
		/// <returns>The index of the added column.</returns>
		public int Add( UltraTreeNodeColumn column, bool ascending )
		{
			// A deserialized collection has no column set until InitColumnSet, so Add does nothing
			// and returns -1.
			if ( null == this.columnSet )
				return -1;

			SortType sortType = ascending ? SortType.Ascending : SortType.Descending;

			if ( !this.IsClone )
			{
				// The column set's Sort puts the column into this collection. Its index is read
				// afterwards and is -1 if it was not added.
				columnSet.Sort( column, sortType, this.columnSet.Control, false );
				return this.IndexOf( column );
			}
			else
			{
				// If we are dealing with a sorted column clone, then clone the column that's to be added.
				UltraTreeNodeColumn clonedColumn = column.Clone( );
				clonedColumn.SetSortType( sortType, false );
				return this.AddHelper( clonedColumn, false );
			}
		}

		#endregion // Add

		#region Insert
	
		/// <summary>
		/// Inserts a new column at the specified location in the collection. Adds the new column as ascending sorted.
		/// </summary>
		/// <param name="index">The zero based index indicating where you want to insert the new element.</param>
		/// <param name="column">The column to add.</param>
		public void Insert( int index, UltraTreeNodeColumn column )
		{
			this.Insert( index, column, true );			
		}

		/// <summary>
		/// Inserts a new column at the specified location in the collection. Allows to 
		/// specify ascending or descending sort order.
		/// </summary>
		/// <param name="index">The zero based index indicating where you want to insert the new element.</param>
		/// <param name="column">The column to add.</param>
		/// <param name="ascending">If true sorts the column in ascending order. Otherwise if specified falass, then sorts the column in descending order.</param>
		public void Insert( int index, UltraTreeNodeColumn column, bool ascending )
		{
			SortType sortType = ascending ? SortType.Ascending : SortType.Descending;

			if ( !this.IsClone )
			{
				// This path needs no null check, because without a column set IsClone is true and
				// the clone branch runs instead.
				this.columnSet.Sort( column, sortType, index, this.columnSet.Control, false );
			}
			else
			{
				// If we are dealing with a sorted column clone, then clone the column that's to be added.
				UltraTreeNodeColumn clonedColumn = column.Clone( );
				clonedColumn.SetSortType( sortType, false );

				this.InsertHelper( index, clonedColumn, false );
			}
		}
		#endregion // Insert

		#region Remove

		/// <summary>
		/// Removes the specified column from the collection.
		/// </summary>
		/// <param name="column">The column you want to remove.</param>
		public void Remove( UltraTreeNodeColumn column )
		{
			if ( !this.IsClone )
			{
				// The column is not removed here directly. Its sort type is set to None, with
				// notification.
				column.SetSortType( SortType.None, true );
			}
			else
			{
				UltraTreeNodeColumn clonedColumn = column.Clone( );
				clonedColumn.SetSortType( SortType.None, false );
			
				this.RemoveHelper( column, false );
			}
		}
		#endregion // Remove
	
		#region Remove (int)

		/// <summary>
		/// Removes the column at the specified location.
		/// </summary>
		/// <param name="index">The index of the column to remove.</param>
		public void Remove( int index )
		{
			this.Remove( this[ index ] );
		}

		#endregion // Remove (int)
	
		#region Remove (string)
		/// <summary>
		/// Removes the column with the specified key from the sorted collection.
		/// </summary>
		/// <param name="key">The name of the column to remove.</param>
		public void Remove( string key )
		{
			this.Remove( this[ key ] );
		}
		#endregion // Remove (string)

		#region RemoveAt

		/// <summary>
		/// Removes the column at the specified location.
		/// </summary>
		/// <param name="index">The index of the column to remove.</param>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public void RemoveAt( int index )
		{
			this.Remove( this[ index ] );
		}
		#endregion // RemoveAt
		
		#region Clear

		/// <summary>
		/// Clears out the sorted columns collection.
		/// </summary>
		public void Clear()
		{
			// Runs backwards and resets each sort type, notifying only for the live collection. A
			// single notification is sent at the end.
			for ( int i = this.Count - 1; i >= 0; i-- )
			{
				this[i].SetSortType( SortType.None, !IsClone );
				this.RemoveHelper( this[i], false );
			}

			this.NotifyPropChange( PropertyIds.SortedColumns );
		}
		#endregion // Clear
	
		#region RefreshSort

		/// <summary>
		/// <para>Forces the sorting to be refreshed. For custom sorting, this will make the control re-sort the elements and force a repaint.</para>
		/// <para class="body">This method has no effect in built-in sorting.</para>
		/// </summary>
		public void RefreshSort()
		{
			// The version is bumped before the notification, so handlers already see the new
			// value.
			this.BumpVersion();
			this.NotifyPropChange( PropertyIds.SortedColumns );
		}
		#endregion // RefreshSort

		#region ShouldSerialize

		internal bool ShouldSerialize()
		{
			return this.Count > 0 || this.ShouldSerializeTag( );
		}

		#endregion // ShouldSerialize

		#region InitializeFrom

		internal void InitializeFrom( SortedColumnsCollection source )
		{
			// Initializes this collection with the sorted columns of the source collection,
			// so that this collection has the same sort order.
			//
			if ( null == source )
				return;

			// Only the live collection of a column set takes on another collection's sort.
			if ( null == this.columnSet || this != this.columnSet.SortedColumns )
				return;

			// With an empty source, the current columns lose their sort types before being
			// dropped. With a non-empty source, they are dropped without a reset.
			if ( 0 == source.Count )
			{
				for ( int i = 0; i < this.Count; i++ )
					this[i].SetSortType( SortType.None, true );
			}
			

			this.InternalClear( );

			for ( int i = 0; i < source.Count; i++ )
			{
				// A cloned source column is mapped back to the column it came from, and that
				// column takes on the clone's sort type.
				UltraTreeNodeColumn originalColumn = source[i].ClonedFromColumn;
				if ( null != originalColumn )
				{
					this.InternalAdd( originalColumn );

					originalColumn.SetSortType( source[i].SortType, true );
				}
				else
				{
					// Make sure the column actually exists in the column set's columns
					// before adding it.
					UltraTreeNodeColumn col = source[i];					

					bool found = false;

					for (int j = 0; j < this.columnSet.Columns.Count; j++)
					{
						UltraTreeNodeColumn column = this.columnSet.Columns[j];
						if ( col == column )
						{
							found =  true;
							break;
						}

					}

					if ( found )
						this.InternalAdd( col );
						
				}
			}
		}

		#endregion // InitializeFrom

		#region Clone

		/// <summary>
		/// The copy shares the column set but counts as a clone, since it isn't the set's
		/// SortedColumns. Each column is cloned, and the Tag is shared.
		/// </summary>
		internal SortedColumnsCollection Clone()
		{
			SortedColumnsCollection clone = new SortedColumnsCollection( this.ColumnSet );
			clone.InitColumnSet( this.ColumnSet );
			clone.Tag = this.Tag;

			for ( int i = 0; i < this.Count; i++ )
			{
				UltraTreeNodeColumn clonedColumn = this[i].Clone( );
				clone.InternalAdd( clonedColumn );
				clonedColumn.InitColumnSet( clone.ColumnSet );
				
			}
			
			return clone;
		}

		#endregion // Clone

		#region SortedColumnEnumerator 

		/// <summary>
		/// Enumerator for SortedColumnCollection
		/// </summary>
		public class SortedColumnEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			#region Constructor

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="sortedColumns">SortedColumnsCollection that this enumerator will enumerate.</param>
			public SortedColumnEnumerator( SortedColumnsCollection sortedColumns ) : base ( sortedColumns )
			{
			}
			#endregion //Constructor
						
			#region Current
			/// <summary>
			/// The current column pointed to by the enumerator.
			/// </summary>
			public UltraTreeNodeColumn Current
			{
				get { return ( UltraTreeNodeColumn )((System.Collections.IEnumerator)this).Current; }
			}
			#endregion //Current
		}
		#endregion //SortedColumnEnumerator
		#endregion // Public
		
		#region Data

		// Reference to the columnset to which this collection belongs.
        //
		private UltraTreeColumnSet columnSet = null;

        // Version incremented whenever we refresh the sort
        //
		private int sortVersion = 0;

		internal bool inProcessingNewSortedColumns = false;	

		private int initialCapacity = 5;

		#endregion // Data

    }
}
