using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A set of columns that nodes show as cells, with the columns the nodes are sorted by.
	/// </summary>
	[ Serializable() ]
	public class UltraTreeColumnSet : KeyedSubObjectBase, ISerializable
	{
		#region Constructors

		/// <summary>
		/// Creates a column set with no key.
		/// </summary>
		public UltraTreeColumnSet( ) : this( null )
		{
		}

		/// <summary>
		/// Creates a column set with a key.
		/// </summary>
		public UltraTreeColumnSet( string key )
		{
			this.Key = key;
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected UltraTreeColumnSet( SerializationInfo info, StreamingContext context ) : this( null )
		{
			ArrayList sortedColumns = new ArrayList( );

			foreach ( SerializationEntry entry in info )
			{
				if ( entry.Value is UltraTreeNodeColumn )
				{
					UltraTreeNodeColumn column = (UltraTreeNodeColumn)Utils.DeserializeProperty( entry, typeof( UltraTreeNodeColumn ), null );
					if ( null != column )
						this.Columns.Add( column );

					continue;
				}

				switch ( entry.Name )
				{
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "AllowCellSizing":
						this.allowCellSizing = (LayoutSizing)Utils.DeserializeProperty( entry, typeof( LayoutSizing ), this.allowCellSizing );
						break;
					case "AutoSizeMode":
						this.autoSizeMode = (ColumnAutoSizeMode)Utils.DeserializeProperty( entry, typeof( ColumnAutoSizeMode ), this.autoSizeMode );
						break;
					case "LabelPosition":
						this.labelPosition = (NodeLayoutLabelPosition)Utils.DeserializeProperty( entry, typeof( NodeLayoutLabelPosition ), this.labelPosition );
						break;
					case "LabelStyle":
						this.labelStyle = (NodeLayoutLabelStyle)Utils.DeserializeProperty( entry, typeof( NodeLayoutLabelStyle ), this.labelStyle );
						break;
					case "Tag":
						this.DeserializeTag( info, "Tag" );
						break;
				}
			}

			// Columns come back with their sort types; rebuild the sort in column order.
			foreach ( UltraTreeNodeColumn column in this.Columns )
			{
				if ( SortType.None != column.SortType )
					this.SortedColumns.AddHelper( column, false );
			}
		}

		#endregion Constructors

		#region Public Properties

		#region Columns

		/// <summary>
		/// The columns of the set.
		/// </summary>
		public TreeColumnsCollection Columns
		{
			get
			{
				if ( null == this.columns )
				{
					this.columns = new TreeColumnsCollection( this );
					this.columns.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.columns;
			}
		}

		#endregion Columns

		#region SortedColumns

		/// <summary>
		/// The columns the nodes that use this set are sorted by, in order of precedence.
		/// </summary>
		public SortedColumnsCollection SortedColumns
		{
			get
			{
				if ( null == this.sortedColumns )
				{
					this.sortedColumns = new SortedColumnsCollection( this );
					this.sortedColumns.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.RemoveUnsortedColumns( );
				return this.sortedColumns;
			}
		}

		#endregion SortedColumns

		#region VisibleColumns

		/// <summary>
		/// The visible columns, in order.
		/// </summary>
		[ Browsable( false ) ]
		public VisibleColumnsCollection VisibleColumns
		{
			get
			{
				if ( null == this.visibleColumns )
					this.visibleColumns = new VisibleColumnsCollection( this );

				return this.visibleColumns;
			}
		}

		#endregion VisibleColumns

		#region Settings

		/// <summary>
		/// Whether the user may resize the cells of the set's columns.
		/// </summary>
		public LayoutSizing AllowCellSizing
		{
			get { return this.allowCellSizing; }
			set { this.allowCellSizing = value; }
		}

		/// <summary>
		/// Which nodes are measured when a column is auto-sized; Default means VisibleNodes.
		/// </summary>
		public ColumnAutoSizeMode AutoSizeMode
		{
			get { return this.autoSizeMode; }
			set { this.autoSizeMode = value; }
		}

		/// <summary>
		/// Where the column labels show relative to the cells; Default means Top.
		/// </summary>
		public NodeLayoutLabelPosition LabelPosition
		{
			get { return this.labelPosition; }
			set { this.labelPosition = value; }
		}

		/// <summary>
		/// Whether the labels show in a separate header area or with the cells; Default means Separate.
		/// </summary>
		public NodeLayoutLabelStyle LabelStyle
		{
			get { return this.labelStyle; }
			set { this.labelStyle = value; }
		}

		#endregion Settings

		#region SettingsResolved

		/// <summary>
		/// The set's settings resolved against the tree's column settings.
		/// </summary>
		[ Browsable( false ) ]
		public ColumnSetSettingsResolved SettingsResolved
		{
			get
			{
				if ( null == this.settingsResolved )
					this.settingsResolved = new ColumnSetSettingsResolved( this );

				return this.settingsResolved;
			}
		}

		#endregion SettingsResolved

		#region Control

		/// <summary>
		/// The tree whose column settings hold this set, or null.
		/// </summary>
		[ Browsable( false ) ]
		public UltraTree Control
		{
			get { return null != this.columnSettings ? this.columnSettings.Control : null; }
		}

		#endregion Control

		#endregion Public Properties

		#region Internal Properties

		internal UltraTreeColumnSettings ColumnSettings
		{
			get { return this.columnSettings; }
		}

		internal int ColumnsCollectionVersion
		{
			get { return this.columnsCollectionVersion; }
		}

		internal int SortVersion
		{
			get { return null != this.sortedColumns ? this.sortedColumns.SortVersion : 0; }
		}

		internal ColumnSetLayoutManager LayoutManager
		{
			get
			{
				if ( null == this.layoutManager )
					this.layoutManager = new ColumnSetLayoutManager( this );

				return this.layoutManager;
			}
		}

		#endregion Internal Properties

		#region Internal Methods

		#region InitColumnSettings

		internal void InitColumnSettings( UltraTreeColumnSettings columnSettings )
		{
			this.columnSettings = columnSettings;
		}

		#endregion InitColumnSettings

		#region OnColumnsChanged

		internal void OnColumnsChanged( )
		{
			this.columnsCollectionVersion++;
			this.VisibleColumns.Dirty( );
		}

		#endregion OnColumnsChanged

		#region Sort

		internal void Sort( UltraTreeNodeColumn column, SortType sortType, UltraTree tree, bool clearExisting )
		{
			int index = this.SortedColumns.IndexOf( column );
			this.Sort( column, sortType, index >= 0 ? index : this.SortedColumns.Count, tree, clearExisting );
		}

		internal void Sort( UltraTreeNodeColumn column, SortType sortType, int index, UltraTree tree, bool clearExisting )
		{
			if ( null == column )
				throw new ArgumentNullException( "column" );

			if ( !this.Columns.Contains( column ) )
				throw new ArgumentException( "The column does not belong to this column set.", "column" );

			SortedColumnsCollection sorted = this.SortedColumns;
			sorted.inProcessingNewSortedColumns = true;

			try
			{
				if ( clearExisting )
				{
					for ( int i = sorted.Count - 1; i >= 0; i-- )
					{
						UltraTreeNodeColumn other = sorted[ i ];
						if ( other == column )
							continue;

						other.SetSortType( SortType.None, false );
						sorted.RemoveHelper( other, false );
					}
				}

				column.SetSortType( sortType, false );

				if ( sorted.Contains( column ) )
					sorted.RemoveHelper( column, false );

				if ( SortType.None != sortType )
					sorted.InsertHelper( Math.Max( 0, Math.Min( index, sorted.Count ) ), column, false );
			}
			finally
			{
				sorted.inProcessingNewSortedColumns = false;
			}

			sorted.BumpVersion( );
			this.NotifyPropChange( PropertyIds.SortedColumns );
		}

		#endregion Sort

		#region CompareNodes

		internal int CompareNodes( UltraTreeNode node1, UltraTreeNode node2 )
		{
			// not through SortedColumns: a sort during a column's notification must not take columns out of the collection
			SortedColumnsCollection sorted = this.sortedColumns;

			for ( int i = 0; i < sorted.Count; i++ )
			{
				UltraTreeNodeColumn column = sorted[ i ];
				if ( SortType.None == column.SortType )
					continue;

				UltraTreeNodeColumn column1 = node1.GetDataColumnFromDisplayColumn( column );
				UltraTreeNodeColumn column2 = node2.GetDataColumnFromDisplayColumn( column );

				int result = column.CompareCellValues(
					null != column1 ? node1.GetCellValue( column1 ) : null,
					null != column2 ? node2.GetCellValue( column2 ) : null );

				if ( 0 != result )
					return SortType.Descending == column.SortType ? -result : result;
			}

			return 0;
		}

		#endregion CompareNodes

		#endregion Internal Methods

		#region OnSubObjectPropChanged

		/// <summary>
		/// A column or the sort changed: takes a column whose SortType was set to None out of the sort and passes the change on.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			for ( PropChangeInfo info = propChange; null != info; info = info.Trigger )
			{
				UltraTreeNodeColumn column = info.Source as UltraTreeNodeColumn;
				if ( null != column && PropertyIds.SortType.Equals( info.PropId ) )
				{
					// SortedColumnsCollection.Remove and Clear set the column's SortType to None and
					// Clear then removes the column itself, so it is taken out lazily, on the next access.
					if ( SortType.None == column.SortType )
						this.hasUnsortedColumns = true;
					else if ( null != this.sortedColumns && !this.sortedColumns.Contains( column ) && this.Columns.Contains( column ) )
						this.sortedColumns.AddHelper( column, false );

					if ( null != this.sortedColumns )
						this.sortedColumns.BumpVersion( );

					break;
				}
			}

			if ( null != this.layoutManager )
				this.layoutManager.Dirty( );

			this.NotifyPropChange( PropertyIds.Columns, propChange );
		}

		#endregion OnSubObjectPropChanged

		#region RemoveUnsortedColumns

		private void RemoveUnsortedColumns( )
		{
			if ( !this.hasUnsortedColumns || this.sortedColumns.inProcessingNewSortedColumns )
				return;

			this.hasUnsortedColumns = false;

			for ( int i = this.sortedColumns.Count - 1; i >= 0; i-- )
			{
				UltraTreeNodeColumn column = this.sortedColumns[ i ];
				if ( SortType.None == column.SortType )
					this.sortedColumns.RemoveHelper( column, false );
			}
		}

		#endregion RemoveUnsortedColumns

		#region ISerializable

		/// <summary>
		/// Serializes the set's key, settings and columns.
		/// </summary>
		[ System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter ) ]
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Utils.SerializeProperty( info, "Key", this.Key );
			Utils.SerializeProperty( info, "AllowCellSizing", this.allowCellSizing );
			Utils.SerializeProperty( info, "AutoSizeMode", this.autoSizeMode );
			Utils.SerializeProperty( info, "LabelPosition", this.labelPosition );
			Utils.SerializeProperty( info, "LabelStyle", this.labelStyle );

			for ( int i = 0; i < this.Columns.Count; i++ )
				Utils.SerializeProperty( info, "Column" + i.ToString( ), this.Columns[ i ] );

			this.SerializeTag( info );
		}

		#endregion ISerializable

		#region Private Variables

		private TreeColumnsCollection columns;
		private SortedColumnsCollection sortedColumns;
		private VisibleColumnsCollection visibleColumns;
		private ColumnSetLayoutManager layoutManager;
		private ColumnSetSettingsResolved settingsResolved;
		private UltraTreeColumnSettings columnSettings;
		private LayoutSizing allowCellSizing = LayoutSizing.Horizontal;
		private ColumnAutoSizeMode autoSizeMode = ColumnAutoSizeMode.Default;
		private NodeLayoutLabelPosition labelPosition = NodeLayoutLabelPosition.Default;
		private NodeLayoutLabelStyle labelStyle = NodeLayoutLabelStyle.Default;
		private int columnsCollectionVersion;
		private bool hasUnsortedColumns;

		#endregion Private Variables
	}
}
