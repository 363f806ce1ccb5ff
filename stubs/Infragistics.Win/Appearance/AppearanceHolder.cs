// Stand-in for Infragistics.Win.AppearanceHolder and Infragistics.Win.AppearancesCollection (vendor
// framework, not shipped here): an appearance property's lazily created appearance, and a control's
// keyed list of shared appearances. Both pass on their appearances' changes and serialize.
using System;
using System.Runtime.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Holds the appearance of an appearance property: created on first use; its changes are raised as
	/// this holder's SubObjectPropChanged.
	/// </summary>
	[Serializable]
	public class AppearanceHolder : SubObjectBase, ISerializable
	{
		#region Constructors

		/// <summary>Creates a holder without an appearance.</summary>
		public AppearanceHolder( )
		{
		}

		/// <summary>Deserializes a holder written by <see cref="GetObjectData"/>.</summary>
		protected AppearanceHolder( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.Name == "Appearance" )
					this.Appearance = (AppearanceBase)entry.Value;
			}
		}

		#endregion Constructors

		#region Appearance

		/// <summary>
		/// Returns the appearance (created when there is none) or sets it (null removes it).
		/// </summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearance == null )
				{
					this.appearance = new Appearance( );
					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.appearance;
			}
			set
			{
				if ( this.appearance == value )
					return;

				if ( this.appearance != null )
					this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearance = value;
				if ( value != null )
					value.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.NotifyPropChange( AppearancePropIds.Appearance );
			}
		}

		#endregion Appearance

		#region HasAppearance

		/// <summary>True when an appearance has been created or set.</summary>
		public bool HasAppearance
		{
			get { return this.appearance != null; }
		}

		#endregion HasAppearance

		#region ShouldSerialize / Reset

		/// <summary>True when there is an appearance that sets something.</summary>
		public bool ShouldSerialize( )
		{
			return this.appearance != null && ( this.appearance.ShouldSerialize( ) || this.appearance.Key != null );
		}

		/// <summary>Removes the appearance.</summary>
		public void Reset( )
		{
			this.Appearance = null;
		}

		#endregion ShouldSerialize / Reset

		#region OnSubObjectPropChanged

		/// <summary>A change of the appearance is raised as a change of this holder.</summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( AppearancePropIds.Appearance, propChange );
		}

		#endregion OnSubObjectPropChanged

		#region GetObjectData

		/// <summary>Writes the appearance when it sets something.</summary>
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerialize( ) )
				info.AddValue( "Appearance", this.appearance );
		}

		#endregion GetObjectData

		#region Private Variables

		private AppearanceBase appearance;

		#endregion Private Variables
	}

	/// <summary>
	/// A control's list of appearances, found by index or key.
	/// </summary>
	[Serializable]
	public class AppearancesCollection : KeyedSubObjectsCollectionBase, ISerializable
	{
		#region Constructors

		/// <summary>Creates an empty collection.</summary>
		public AppearancesCollection( )
		{
		}

		/// <summary>Deserializes a collection written by <see cref="GetObjectData"/>.</summary>
		protected AppearancesCollection( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				AppearanceBase appearance = entry.Value as AppearanceBase;
				if ( appearance != null )
					this.Add( appearance );
			}
		}

		#endregion Constructors

		#region Indexers

		/// <summary>The appearance at the index.</summary>
		public AppearanceBase this[ int index ]
		{
			get { return (AppearanceBase)this.GetItem( index ); }
		}

		/// <summary>The appearance with the key (case-insensitive).</summary>
		public AppearanceBase this[ string key ]
		{
			get { return (AppearanceBase)this.GetItem( key ); }
		}

		#endregion Indexers

		#region Add / Remove / Clear

		/// <summary>Creates an appearance with the key, adds it and returns it.</summary>
		public AppearanceBase Add( string key )
		{
			AppearanceBase appearance = new Appearance( key );
			this.Add( appearance );
			return appearance;
		}

		/// <summary>Adds the appearance (its key must be unique) and returns its index.</summary>
		public int Add( AppearanceBase appearance )
		{
			if ( appearance == null )
				throw new ArgumentNullException( "appearance" );
			if ( appearance.Key != null && appearance.Key.Length > 0 && this.Exists( appearance.Key ) )
				throw new ArgumentException( "An appearance with the key '" + appearance.Key + "' is already in the collection.", "appearance" );

			appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			int index = this.InternalAdd( appearance );
			this.NotifyPropChange( AppearancePropIds.Appearance );
			return index;
		}

		/// <summary>Removes the appearance.</summary>
		public void Remove( AppearanceBase appearance )
		{
			if ( !this.Contains( appearance ) )
				return;

			appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove( appearance );
			this.NotifyPropChange( AppearancePropIds.Appearance );
		}

		/// <summary>Removes every appearance.</summary>
		public void Clear( )
		{
			foreach ( AppearanceBase appearance in this.List )
				appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalClear( );
			this.NotifyPropChange( AppearancePropIds.Appearance );
		}

		#endregion Add / Remove / Clear

		#region Overrides

		/// <summary>The list's initial capacity.</summary>
		protected override int InitialCapacity
		{
			get { return 10; }
		}

		/// <summary>A change of an appearance is raised as a change of this collection.</summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( AppearancePropIds.Appearance, propChange );
		}

		#endregion Overrides

		#region GetObjectData

		/// <summary>Writes each appearance.</summary>
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			for ( int i = 0; i < this.Count; i++ )
				info.AddValue( i.ToString( ), this.List[ i ] );
		}

		#endregion GetObjectData
	}
}
