// Stand-in for Infragistics.Win.AppearanceHolder and Infragistics.Win.AppearancesCollection (vendor
// framework, not shipped here): an appearance property's lazily created appearance, and a control's
// keyed list of shared appearances. Both pass on their appearances' changes and serialize.
using System;
using System.Runtime.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win
{
	[Serializable]
	public class AppearanceHolder : SubObjectBase, ISerializable
	{
		#region Constructors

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

		#region ShouldSerialize

		public bool ShouldSerialize( )
		{
			return this.appearance != null && ( this.appearance.ShouldSerialize( ) || this.appearance.Key != null );
		}

		#endregion ShouldSerialize

		#region OnSubObjectPropChanged

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( AppearancePropIds.Appearance, propChange );
		}

		#endregion OnSubObjectPropChanged

		#region GetObjectData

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

	[Serializable]
	public class AppearancesCollection : KeyedSubObjectsCollectionBase, ISerializable
	{
		#region Constructors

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

		#region Add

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

		#endregion Add

		#region Overrides

		protected override int InitialCapacity
		{
			get { return 10; }
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( AppearancePropIds.Appearance, propChange );
		}

		#endregion Overrides

		#region GetObjectData

		public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			for ( int i = 0; i < this.Count; i++ )
				info.AddValue( i.ToString( ), this.List[ i ] );
		}

		#endregion GetObjectData
	}
}
