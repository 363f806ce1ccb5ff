using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The column settings of an <see cref="UltraTree"/>: its column sets, the root column set, and the cells' border style.
	/// </summary>
	[ Serializable() ]
	public class UltraTreeColumnSettings : SubObjectBase, ISerializable
	{
		#region Constructors

		/// <summary>
		/// Creates column settings that belong to no tree yet.
		/// </summary>
		public UltraTreeColumnSettings( ) : this( null )
		{
		}

		/// <summary>
		/// Creates the column settings of a tree.
		/// </summary>
		public UltraTreeColumnSettings( UltraTree tree )
		{
			this.control = tree;
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected UltraTreeColumnSettings( SerializationInfo info, StreamingContext context ) : this( null )
		{
			int rootIndex = -1;

			foreach ( SerializationEntry entry in info )
			{
				if ( entry.Value is UltraTreeColumnSet )
				{
					UltraTreeColumnSet columnSet = (UltraTreeColumnSet)Utils.DeserializeProperty( entry, typeof( UltraTreeColumnSet ), null );
					if ( null != columnSet )
						this.ColumnSets.Add( columnSet );

					continue;
				}

				switch ( entry.Name )
				{
					case "RootColumnSetIndex":
						rootIndex = (int)Utils.DeserializeProperty( entry, typeof( int ), rootIndex );
						break;
					case "BorderStyleCell":
						this.borderStyleCell = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleCell );
						break;
				}
			}

			if ( rootIndex >= 0 && rootIndex < this.ColumnSets.Count )
				this.rootColumnSet = this.ColumnSets[ rootIndex ];
		}

		#endregion Constructors

		#region Public Properties

		#region RootColumnSet

		/// <summary>
		/// The column set of the root nodes (and of nodes that no override gives another set). Created on first use;
		/// a set assigned here joins ColumnSets.
		/// </summary>
		public UltraTreeColumnSet RootColumnSet
		{
			get
			{
				if ( null == this.rootColumnSet )
				{
					this.rootColumnSet = new UltraTreeColumnSet( );
					this.ColumnSets.Add( this.rootColumnSet );
				}

				return this.rootColumnSet;
			}
			set
			{
				if ( value == this.rootColumnSet )
					return;

				if ( null != value )
					this.ColumnSets.Add( value );

				this.rootColumnSet = value;
				this.NotifyPropChange( PropertyIds.RootColumnSet );
			}
		}

		internal bool HasRootColumnSet
		{
			get { return null != this.rootColumnSet; }
		}

		#endregion RootColumnSet

		#region ColumnSets

		/// <summary>
		/// The column sets of the tree.
		/// </summary>
		public ColumnSetsCollection ColumnSets
		{
			get
			{
				if ( null == this.columnSets )
				{
					this.columnSets = new ColumnSetsCollection( this );
					this.columnSets.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.columnSets;
			}
		}

		#endregion ColumnSets

		#region Settings

		/// <summary>
		/// The border style of the cells.
		/// </summary>
		public UIElementBorderStyle BorderStyleCell
		{
			get { return this.borderStyleCell; }
			set
			{
				if ( value == this.borderStyleCell )
					return;

				this.borderStyleCell = value;
				this.NotifyPropChange( PropertyIds.BorderStyleCell );
			}
		}

		#endregion Settings

		#region Control

		/// <summary>
		/// The tree these settings belong to.
		/// </summary>
		[ Browsable( false ) ]
		public UltraTree Control
		{
			get { return this.control; }
		}

		#endregion Control

		#endregion Public Properties

		#region Internal Methods

		internal void InitControl( UltraTree tree )
		{
			this.control = tree;
		}

		#endregion Internal Methods

		#region OnSubObjectPropChanged

		/// <summary>
		/// A column set changed: node sizes are measured again and the tree redraws.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			UltraTree tree = this.control;
			if ( null != tree )
			{
				tree.BumpMetricsVersion( );

				// a new sort reorders the nodes: the tree stays scrolled to the same row
				int top = tree.GetScrollPosition( ScrollBarType.vertical );
				tree.VisibleNodesManager.IsDirty = true;
				if ( top < tree.VisibleNodesArray.Count )
					tree.TopNode = (UltraTreeNode)tree.VisibleNodesArray[ top ];
				tree.DirtyTreeElement( );
				tree.Invalidate( );
			}

			this.NotifyPropChange( PropertyIds.ColumnSettings, propChange );
		}

		#endregion OnSubObjectPropChanged

		#region ISerializable

		/// <summary>
		/// Serializes the column sets and settings.
		/// </summary>
		[ System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter ) ]
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			for ( int i = 0; i < this.ColumnSets.Count; i++ )
				Utils.SerializeProperty( info, "ColumnSet" + i.ToString( ), this.ColumnSets[ i ] );

			if ( null != this.rootColumnSet )
				Utils.SerializeProperty( info, "RootColumnSetIndex", this.ColumnSets.IndexOf( this.rootColumnSet ) );

			Utils.SerializeProperty( info, "BorderStyleCell", this.borderStyleCell );
		}

		#endregion ISerializable

		#region Private Variables

		private UltraTree control;
		private UltraTreeColumnSet rootColumnSet;
		private ColumnSetsCollection columnSets;
		private UIElementBorderStyle borderStyleCell = UIElementBorderStyle.Solid;

		#endregion Private Variables
	}
}
