// Stand-in for Infragistics.Shared.SubObjectsCollectionBase, KeyedSubObjectsCollectionBase and
// DisposableObjectEnumeratorBase (vendor framework, not shipped here): collections of sub objects kept in
// an ArrayList, found by index or by key, and their enumerator.
namespace Infragistics.Shared
{
	using System;
	using System.Collections;

	#region SubObjectsCollectionBase

	[Serializable]
	public abstract class SubObjectsCollectionBase : SubObjectBase, IEnumerable
	{
		#region Properties

		public virtual int Count
		{
			get { return this.list != null ? this.list.Count : 0; }
		}

		protected virtual int InitialCapacity
		{
			get { return 4; }
		}

		public virtual bool IsReadOnly
		{
			get { return false; }
		}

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

		public object GetItem( int index )
		{
			return this.List[ index ];
		}

		public int IndexOf( object obj )
		{
			return this.list != null ? this.list.IndexOf( obj ) : -1;
		}

		public bool Contains( object obj )
		{
			return this.IndexOf( obj ) >= 0;
		}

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

		protected int InternalAdd( object obj )
		{
			return this.List.Add( obj );
		}

		protected void InternalInsert( int index, object obj )
		{
			this.List.Insert( index, obj );
		}

		protected void InternalRemove( object obj )
		{
			this.List.Remove( obj );
		}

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

	[Serializable]
	public abstract class KeyedSubObjectsCollectionBase : SubObjectsCollectionBase
	{
		public object GetItem( string key )
		{
			int index = this.IndexOfKey( key );

			return index >= 0 ? this.GetItem( index ) : null;
		}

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

	public abstract class DisposableObjectEnumeratorBase : IEnumerator, IDisposable
	{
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

		public bool MoveNext()
		{
			if ( this.collection == null || this.index + 1 >= this.collection.Count )
				return false;

			this.index++;
			this.current = this.collection.GetItem( this.index );

			return true;
		}

		public void Reset()
		{
			this.index = -1;
			this.current = null;
		}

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
