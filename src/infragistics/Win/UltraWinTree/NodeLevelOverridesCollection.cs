using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The Override of each node level (index = level, 0 for root nodes). Reading the Override of a level
	/// creates it (and those of the levels above it). A change to any of them raises SubObjectPropChanged.
	/// </summary>
	[Serializable]
	public class NodeLevelOverridesCollection : SubObjectsCollectionBase, ISerializable
	{
		#region Constructors

		/// <summary>
		/// Creates an empty collection belonging to the specified tree.
		/// </summary>
		public NodeLevelOverridesCollection( UltraTree tree )
		{
			this.tree = tree;
		}

		/// <summary>
		/// Deserialization constructor: reads the Override of each level that was written.
		/// </summary>
		protected NodeLevelOverridesCollection( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				int level;
				if ( entry.Name.StartsWith( "Level" ) && int.TryParse( entry.Name.Substring( 5 ), out level ) && level >= 0 )
				{
					Override levelOverride = (Override)Utils.DeserializeProperty( entry, typeof( Override ), null );
					if ( null != levelOverride )
						this[ level ].CloneFrom( levelOverride );
				}
			}
		}

		#endregion Constructors

		#region Indexer

		/// <summary>
		/// The Override of the specified level, created on first use.
		/// </summary>
		public Override this[ int level ]
		{
			get
			{
				if ( level < 0 )
					throw new ArgumentOutOfRangeException( "level", Resources.GetString( "LE_ArgumentOutOfRangeException_NodeLevel" ) );

				while ( this.Count <= level )
				{
					Override levelOverride = new Override( this.tree );
					levelOverride.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.InternalAdd( levelOverride );
				}

				return (Override)this.GetItem( level );
			}
		}

		#endregion Indexer

		#region HasOverride

		/// <summary>
		/// True when the Override of the specified level has been created.
		/// </summary>
		public bool HasOverride( int level )
		{
			return level >= 0 && level < this.Count;
		}

		#endregion HasOverride

		#region InitialCapacity

		/// <summary>
		/// The initial capacity of the list.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 4; }
		}

		#endregion InitialCapacity

		#region ShouldSerialize

		/// <summary>
		/// True when the Override of any level has a setting.
		/// </summary>
		public bool ShouldSerialize( )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( ( (Override)this.GetItem( i ) ).ShouldSerialize( ) )
					return true;
			}

			return false;
		}

		#endregion ShouldSerialize

		#region Reset

		/// <summary>
		/// Drops the Override of every level.
		/// </summary>
		public void Reset( )
		{
			if ( this.Count == 0 )
				return;

			for ( int i = 0; i < this.Count; i++ )
				( (Override)this.GetItem( i ) ).SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalClear( );
			this.NotifyPropChange( PropertyIds.NodeLevelOverrides );
		}

		#endregion Reset

		#region GetObjectData

		/// <summary>
		/// Writes the Override of each level that has a setting.
		/// </summary>
		[SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				Override levelOverride = (Override)this.GetItem( i );
				if ( levelOverride.ShouldSerialize( ) )
					Utils.SerializeProperty( info, "Level" + i.ToString( ), levelOverride );
			}
		}

		#endregion GetObjectData

		#region OnSubObjectPropChanged

		/// <summary>
		/// The Override of a level changed: passes the change on.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.NodeLevelOverrides, propChange );
		}

		#endregion OnSubObjectPropChanged

		#region Private Variables

		private UltraTree tree;

		#endregion Private Variables
	}
}
