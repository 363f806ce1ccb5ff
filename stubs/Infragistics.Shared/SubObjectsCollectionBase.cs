// Stand-in for Infragistics.Shared.SubObjectsCollectionBase, KeyedSubObjectsCollectionBase and
// DisposableObjectEnumeratorBase (vendor framework, not shipped here): collections of sub objects kept in
// an ArrayList, found by index or by key, and their enumerator.
namespace Infragistics.Shared
{
	using System;
	using System.Collections;

	#region SubObjectsCollectionBase

	/// <summary>
	/// A collection of objects kept in an ArrayList; derived classes add and remove through the Internal methods.
	/// </summary>
	[Serializable]
	public abstract class SubObjectsCollectionBase : SubObjectBase, IEnumerable
	{
		#region Properties

		/// <summary>
		/// The number of items.
		/// </summary>
		public virtual int Count
		{
			get { return this.list != null ? this.list.Count : 0; }
		}

		/// <summary>
		/// The capacity the list starts with.
		/// </summary>
		protected virtual int InitialCapacity
		{
			get { return 4; }
		}

		/// <summary>
		/// Whether the collection can not be changed by the application.
		/// </summary>
		public virtual bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// The list that holds the items.
		/// </summary>
		protected ArrayList List
		{
			get
			{
				if ( this.list == null )
					this.list = new ArrayList( Math.Max( 0, this.InitialCapacity ) );

				return this.list;
			}
		}

		#endregion Properties

		#region Public Methods

		/// <summary>
		/// The item at the index.
		/// </summary>
		public object GetItem( int index )
		{
			return this.List[ index ];
		}

		/// <summary>
		/// The index of the item, or -1.
		/// </summary>
		public int IndexOf( object obj )
		{
			return this.list != null ? this.list.IndexOf( obj ) : -1;
		}

		/// <summary>
		/// Whether the collection holds the item.
		/// </summary>
		public bool Contains( object obj )
		{
			return this.IndexOf( obj ) >= 0;
		}

		/// <summary>
		/// Copies the items to the array, starting at the index.
		/// </summary>
		public void CopyTo( Array array, int index )
		{
			this.List.CopyTo( array, index );
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.List.GetEnumerator();
		}

		#endregion Public Methods

		#region Internal Methods

		/// <summary>
		/// Appends the item; returns its index.
		/// </summary>
		protected int InternalAdd( object obj )
		{
			return this.List.Add( obj );
		}

		/// <summary>
		/// Inserts the item at the index.
		/// </summary>
		protected void InternalInsert( int index, object obj )
		{
			this.List.Insert( index, obj );
		}

		/// <summary>
		/// Removes the item.
		/// </summary>
		protected void InternalRemove( object obj )
		{
			this.List.Remove( obj );
		}

		/// <summary>
		/// Removes the item at the index.
		/// </summary>
		protected void InternalRemove( int index )
		{
			this.List.RemoveAt( index );
		}

		/// <summary>
		/// Removes every item.
		/// </summary>
		protected virtual void InternalClear()
		{
			this.List.Clear();
		}

		#endregion Internal Methods

		#region Private Variables

		private ArrayList list;

		#endregion Private Variables
	}

	#endregion SubObjectsCollectionBase

	#region KeyedSubObjectsCollectionBase

	/// <summary>
	/// A collection of keyed objects that can also be found by key (without regard to case).
	/// </summary>
	[Serializable]
	public abstract class KeyedSubObjectsCollectionBase : SubObjectsCollectionBase
	{
		/// <summary>
		/// The item with the key, or null.
		/// </summary>
		public object GetItem( string key )
		{
			int index = this.IndexOfKey( key );

			return index >= 0 ? this.GetItem( index ) : null;
		}

		/// <summary>
		/// Whether an item has the key.
		/// </summary>
		public bool Exists( string key )
		{
			return this.IndexOfKey( key ) >= 0;
		}

		// The index of the item with the key, or -1.
		private int IndexOfKey( string key )
		{
			if ( string.IsNullOrEmpty( key ) )
				return -1;

			for ( int i = 0; i < this.Count; i++ )
			{
				KeyedSubObjectBase item = this.GetItem( i ) as KeyedSubObjectBase;

				if ( item != null && string.Equals( item.Key, key, StringComparison.InvariantCultureIgnoreCase ) )
					return i;
			}

			return -1;
		}
	}

	#endregion KeyedSubObjectsCollectionBase

	#region DisposableObjectEnumeratorBase

	/// <summary>
	/// Enumerates a sub objects collection by index; disposing it releases the collection.
	/// </summary>
	public abstract class DisposableObjectEnumeratorBase : IEnumerator, IDisposable
	{
		/// <summary>
		/// Creates an enumerator over the collection.
		/// </summary>
		protected DisposableObjectEnumeratorBase( SubObjectsCollectionBase collection )
		{
			this.collection = collection;
			this.index = -1;
		}

		object IEnumerator.Current
		{
			get
			{
				if ( this.index < 0 || this.collection == null || this.index >= this.collection.Count )
					throw new InvalidOperationException();

				return this.current;
			}
		}

		/// <summary>
		/// Moves to the next item; false past the last one.
		/// </summary>
		public bool MoveNext()
		{
			if ( this.collection == null || this.index + 1 >= this.collection.Count )
				return false;

			this.index++;
			this.current = this.collection.GetItem( this.index );

			return true;
		}

		/// <summary>
		/// Moves before the first item.
		/// </summary>
		public void Reset()
		{
			this.index = -1;
			this.current = null;
		}

		/// <summary>
		/// Releases the collection.
		/// </summary>
		public void Dispose()
		{
			this.collection = null;
			this.current = null;
		}

		#region Private Variables

		private SubObjectsCollectionBase collection;
		private int index;
		private object current;

		#endregion Private Variables
	}

	#endregion DisposableObjectEnumeratorBase
}
