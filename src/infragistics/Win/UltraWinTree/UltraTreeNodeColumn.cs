/*
 * Models one column of a tree column set: its key, header text, width, visibility, sort type, data
 * type, editor, auto-size mode and lazily created cell and header appearances. Text, width,
 * visibility, data type and editor setters skip equal values and otherwise raise a property change
 * notification. Cell values written elsewhere pass through ConvertValue, and CompareCellValues
 * orders them with null and DBNull before everything else. As a layout item it reports its width
 * and the set's cell height; as an adjustable item it tracks a horizontal drag from a remembered
 * start width. GetObjectData and the deserialization constructor share the same entry names.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A column of an <see cref="UltraTreeColumnSet"/>: the nodes that use the set show one cell for it, under a header with its text.
	/// </summary>
	[ Serializable() ]
	public class UltraTreeNodeColumn : KeyedSubObjectBase, ILayoutItem, IAdjustableLayoutItem, ISerializable
	{
		#region Constructors

		/// <summary>
		/// Creates a column with a key; its header text is the key until Text is set.
		/// </summary>
		public UltraTreeNodeColumn( string key )
		{
			this.Key = key;
			this.layoutInfo = new ColumnLayoutInfo( );
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected UltraTreeNodeColumn( SerializationInfo info, StreamingContext context ) : this( null )
		{
			// Entries are matched by name, so their order in the stream does not matter and
			// unknown names fall through the switch untouched.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "Text":
						this.text = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "Width":
						this.width = (int)Utils.DeserializeProperty( entry, typeof( int ), this.width );
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.visible );
						break;
					case "SortType":
						this.sortType = (SortType)Utils.DeserializeProperty( entry, typeof( SortType ), this.sortType );
						break;
					case "AutoSizeMode":
						this.autoSizeMode = (ColumnAutoSizeMode)Utils.DeserializeProperty( entry, typeof( ColumnAutoSizeMode ), this.autoSizeMode );
						break;
					case "DataType":
						string typeName = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						// Type.GetType with throwOnError false yields null for a name it cannot
						// resolve, so the column then keeps cell values as they are set.
						this.dataType = null != typeName ? Type.GetType( typeName, false ) : null;
						break;
					case "Tag":
						this.DeserializeTag( info, "Tag" );
						break;
					case "CellAppearance":
						this.cellAppearance = (Appearance)Utils.DeserializeProperty( entry, typeof( Appearance ), null );
						// Hooked to the same handler the CellAppearance getter uses, so a
						// deserialized appearance reports its changes like a lazily created one.
						this.cellAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
					case "HeaderAppearance":
						this.headerAppearance = (Appearance)Utils.DeserializeProperty( entry, typeof( Appearance ), null );
						this.headerAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
				}
			}
		}

		#endregion Constructors

		#region Public Properties

		#region Text

		/// <summary>
		/// The text of the column's header; the key when not set.
		/// </summary>
		public string Text
		{
			// Falls back from the set text to the key, then to an empty string: a column keyed
			// "Name" with no text shows "Name", and setting Text back to null shows the key again.
			get { return null != this.text ? this.text : ( null != this.Key ? this.Key : string.Empty ); }
			set
			{
				if ( value == this.text )
					return;

				this.text = value;
				this.NotifyPropChange( PropertyIds.Text );
			}
		}

		#endregion Text

		#region Width

		/// <summary>
		/// The width of the column's cells and header, in pixels.
		/// </summary>
		public int Width
		{
			get { return this.width; }
			set
			{
				// The clamp happens before the equality test: setting 3 stores MinimumWidth (8),
				// and setting 3 again when the width is already 8 does nothing.
				value = Math.Max( UltraTreeNodeColumn.MinimumWidth, value );
				if ( value == this.width )
					return;

				this.width = value;
				this.NotifyPropChange( PropertyIds.Width );
			}
		}

		#endregion Width

		#region Visible

		/// <summary>
		/// Whether the column shows.
		/// </summary>
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if ( value == this.visible )
					return;

				this.visible = value;
				this.NotifyPropChange( PropertyIds.Visible );
			}
		}

		#endregion Visible

		#region SortType

		/// <summary>
		/// How the nodes are sorted by this column. Setting it adds the column to (or removes it from) its column set's SortedColumns.
		/// </summary>
		public SortType SortType
		{
			get { return this.sortType; }
			set
			{
				// A column that its set actually contains routes through the set's Sort with the
				// tree control; a detached column just stores the value and notifies.
				if ( null != this.columnSet && this.columnSet.Columns.Contains( this ) )
					this.columnSet.Sort( this, value, this.Control, false );
				else
					this.SetSortType( value, true );
			}
		}

		#endregion SortType

		#region DataType

		/// <summary>
		/// The type of the column's values; values set on cells are converted to it where they can be.
		/// Null (the default) keeps values as they are set.
		/// </summary>
		[ DefaultValue( null ) ]
		public Type DataType
		{
			get { return this.dataType; }
			set
			{
				if ( value == this.dataType )
					return;

				this.dataType = value;
				this.NotifyPropChange( PropertyIds.DataType );
			}
		}

		#endregion DataType

		#region Editor

		/// <summary>
		/// The editor that shows the column's cells; the tree's default text editor when not set.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
			set
			{
				if ( value == this.editor )
					return;

				this.editor = value;
				this.NotifyPropChange( PropertyIds.Editor );
			}
		}

		#endregion Editor

		#region AutoSizeMode

		/// <summary>
		/// Which nodes' cells are measured when the column is auto-sized; Default resolves from the column set.
		/// </summary>
		public ColumnAutoSizeMode AutoSizeMode
		{
			get { return this.autoSizeMode; }
			// Stored without an equality test or a change notification.
			set { this.autoSizeMode = value; }
		}

		#endregion AutoSizeMode

		#region CellAppearance

		/// <summary>
		/// The appearance of the column's cells, merged over the node's appearance.
		/// </summary>
		public AppearanceBase CellAppearance
		{
			get
			{
				// Created and hooked on first read; HasCellAppearance lets callers test for an
				// appearance without creating one.
				if ( null == this.cellAppearance )
				{
					this.cellAppearance = new Appearance( );
					this.cellAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.cellAppearance;
			}
		}

		internal bool HasCellAppearance
		{
			get { return null != this.cellAppearance; }
		}

		#endregion CellAppearance

		#region HeaderAppearance

		/// <summary>
		/// The appearance of the column's header.
		/// </summary>
		public AppearanceBase HeaderAppearance
		{
			get
			{
				// Created and hooked on first read, like the cell appearance; HasHeaderAppearance
				// tests without creating.
				if ( null == this.headerAppearance )
				{
					this.headerAppearance = new Appearance( );
					this.headerAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.headerAppearance;
			}
		}

		internal bool HasHeaderAppearance
		{
			get { return null != this.headerAppearance; }
		}

		#endregion HeaderAppearance

		#region ColumnSet

		/// <summary>
		/// The column set that the column belongs to.
		/// </summary>
		[ Browsable( false ) ]
		public UltraTreeColumnSet ColumnSet
		{
			get { return this.columnSet; }
		}

		#endregion ColumnSet

		#region LayoutInfo

		/// <summary>
		/// Where the column's cell sits in the node's cell area.
		/// </summary>
		[ Browsable( false ) ]
		public ColumnLayoutInfo LayoutInfo
		{
			get { return this.layoutInfo; }
		}

		#endregion LayoutInfo

		#region SettingsResolved

		/// <summary>
		/// The column's settings resolved from the column, its column set and the tree.
		/// </summary>
		[ Browsable( false ) ]
		public ColumnSettingsResolved SettingsResolved
		{
			get
			{
				// Created once on first read and then reused for the column's lifetime.
				if ( null == this.settingsResolved )
					this.settingsResolved = new ColumnSettingsResolved( this );

				return this.settingsResolved;
			}
		}

		#endregion SettingsResolved

		#endregion Public Properties

		#region Internal Properties

		/// <summary>
		/// Lower bound for the Width setter and for how far GetAdjustmentRange lets the right edge
		/// move left.
		/// </summary>
		internal const int MinimumWidth = 8;

		internal UltraTree Control
		{
			// Null until InitColumnSet gives the column a set, and null again when that set has no
			// control.
			get { return null != this.columnSet ? this.columnSet.Control : null; }
		}

		internal bool DesignMode
		{
			get
			{
				UltraTree tree = this.Control;
				// True only when the tree is sited and its site reports design mode.
				return null != tree && null != tree.Site && tree.Site.DesignMode;
			}
		}

		internal UltraTreeNodeColumn ClonedFromColumn
		{
			get { return this.clonedFromColumn; }
		}

		internal bool IsExpansionIndicatorColumn
		{
			get
			{
				// The expansion indicator column is the first visible column of the set; a column
				// with no set, or a set with no visible columns, is never it.
				if ( null == this.columnSet )
					return false;

				VisibleColumnsCollection visibleColumns = this.columnSet.VisibleColumns;
				return visibleColumns.Count > 0 && visibleColumns[ 0 ] == this;
			}
		}

		internal EmbeddableEditorOwnerBase EditorOwner
		{
			// Every column returns the same static owner; the owner context passed to it tells the
			// columns apart.
			get { return UltraTreeNodeColumn.cellEditorOwner; }
		}

		#endregion Internal Properties

		#region Internal Methods

		#region InitColumnSet

		internal void InitColumnSet( UltraTreeColumnSet columnSet )
		{
			this.columnSet = columnSet;
		}

		#endregion InitColumnSet

		#region SetSortType

		/// <summary>
		/// Passing notify false updates the sort type silently; an unchanged value returns early
		/// either way.
		/// </summary>
		internal void SetSortType( SortType sortType, bool notify )
		{
			if ( sortType == this.sortType )
				return;

			this.sortType = sortType;

			if ( notify )
				this.NotifyPropChange( PropertyIds.SortType );
		}

		#endregion SetSortType

		#region Clone

		internal UltraTreeNodeColumn Clone( )
		{
			// The clone gets a fresh layout info from the constructor and builds its own resolved
			// settings lazily; neither is copied from this column.
			UltraTreeNodeColumn clone = new UltraTreeNodeColumn( this.Key );
			clone.text = this.text;
			clone.width = this.width;
			clone.visible = this.visible;
			clone.sortType = this.sortType;
			clone.dataType = this.dataType;
			clone.editor = this.editor;
			clone.autoSizeMode = this.autoSizeMode;
			if ( null != this.cellAppearance )
			{
				clone.cellAppearance = Override.CloneAppearance( this.cellAppearance );
				// The cloned appearances are hooked to the clone's handler, so their changes
				// notify the clone and not this column.
				clone.cellAppearance.SubObjectPropChanged += clone.SubObjectPropChangeHandler;
			}
			if ( null != this.headerAppearance )
			{
				clone.headerAppearance = Override.CloneAppearance( this.headerAppearance );
				clone.headerAppearance.SubObjectPropChanged += clone.SubObjectPropChangeHandler;
			}
			// The clone points at the same column set but is not added to its Columns;
			// clonedFromColumn records which column it came from.
			clone.columnSet = this.columnSet;
			clone.clonedFromColumn = this;
			clone.Tag = this.Tag;
			return clone;
		}

		#endregion Clone

		#region ConvertValue

		internal object ConvertValue( object value )
		{
			// Null, DBNull, a value already of DataType, or a column with no DataType all pass
			// through unchanged.
			if ( null == value || null == this.dataType || this.dataType.IsInstanceOfType( value ) || DBNull.Value == value )
				return value;

			try
			{
				// A type converter is tried first and Convert.ChangeType second: with DataType
				// int, "42" becomes 42 through the converter, while 3.7 (a double the converter
				// cannot take) becomes 4 through ChangeType.
				TypeConverter converter = TypeDescriptor.GetConverter( this.dataType );
				if ( null != converter && converter.CanConvertFrom( value.GetType( ) ) )
					return converter.ConvertFrom( value );

				return Convert.ChangeType( value, this.dataType );
			}
			catch ( Exception )
			{
				// Any conversion failure, such as "abc" for an int column, returns the original
				// value, so setting a cell never throws here.
				return value;
			}
		}

		#endregion ConvertValue

		#region CompareCellValues

		internal int CompareCellValues( object x, object y )
		{
			// Null and DBNull count as equal to each other and less than any other value, so they
			// come first in an ascending order.
			bool xNull = null == x || DBNull.Value == x;
			bool yNull = null == y || DBNull.Value == y;

			if ( xNull || yNull )
				return xNull == yNull ? 0 : ( xNull ? -1 : 1 );

			IComparable comparable = x as IComparable;
			if ( null != comparable && x.GetType( ) == y.GetType( ) )
				return comparable.CompareTo( y );

			// Mixed or non-comparable types compare as current-culture strings: int 10 against
			// string "9" compares "10" with "9" and sorts 10 first.
			return string.Compare( x.ToString( ), y.ToString( ), StringComparison.CurrentCulture );
		}

		#endregion CompareCellValues

		#region ShowEditorButton

		internal bool ShowEditorButton( UltraTreeNode node, RoleState state )
		{
			// Editor buttons show on the active cell only.
			return RoleState.ActiveCell == ( state & RoleState.ActiveCell );
		}

		#endregion ShowEditorButton

		#region PerformAutoResizeHelper

		internal void PerformAutoResizeHelper( UIElement element, ColumnAutoSizeMode autoSizeMode )
		{
			UltraTree tree = this.Control;
			// Mode None, or a column not yet in a tree, leaves the width as it is.
			if ( null == tree || ColumnAutoSizeMode.None == autoSizeMode )
				return;

			UltraTreeNodeCellUIElement cellElement = element as UltraTreeNodeCellUIElement;
			UltraTreeNode elementNode = null != cellElement ? cellElement.Node : null;

			ArrayList nodes;
			if ( ColumnAutoSizeMode.SiblingNodesOnly == autoSizeMode && null != elementNode )
			{
				nodes = new ArrayList( );
				// Siblings are the parent's nodes, or the root nodes for a top-level node, and
				// include the node itself.
				foreach ( UltraTreeNode node in ( null != elementNode.Parent ? elementNode.Parent.Nodes : tree.Nodes ) )
					nodes.Add( node );
			}
			else if ( ColumnAutoSizeMode.AllNodes == autoSizeMode )
			{
				nodes = new ArrayList( );
				UltraTreeNodeColumn.CollectNodes( tree.Nodes, nodes );
			}
			else
			{
				// the visible nodes: the tree keeps them, in display order
				nodes = tree.VisibleNodesArray;
			}

			Font font = tree.Font;
			// Starting from the header text's width keeps the column at least as wide as its
			// header; text is measured with the tree's font.
			int widest = TextRenderer.MeasureText( this.Text, font ).Width;

			foreach ( UltraTreeNode node in nodes )
			{
				// Nodes without a cell for this column and cells with empty text do not affect the
				// width: a 40 pixel header and a 120 pixel widest cell give a width of 128.
				if ( !node.Cells.HasCell( this ) )
					continue;

				string text = node.Cells[ this ].Text;
				if ( text.Length > 0 )
					widest = Math.Max( widest, TextRenderer.MeasureText( text, font ).Width );
			}

			// Room for the cell's borders and the editor's text padding.
			this.Width = widest + 8;
		}

		/// <summary>
		/// Depth-first, each parent before its children, over every descendant whether expanded or
		/// not.
		/// </summary>
		private static void CollectNodes( TreeNodesCollection nodes, ArrayList list )
		{
			foreach ( UltraTreeNode node in nodes )
			{
				list.Add( node );

				if ( node.HasNodes )
					UltraTreeNodeColumn.CollectNodes( node.Nodes, list );
			}
		}

		#endregion PerformAutoResizeHelper

		#endregion Internal Methods

		#region OnSubObjectPropChanged

		/// <summary>
		/// An appearance of the column changed: passes the change on.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Only the header appearance is reported as HeaderAppearance; any other source is
			// reported as CellAppearance, with the original change passed along.
			this.NotifyPropChange( propChange.Source == this.headerAppearance ? PropertyIds.HeaderAppearance : PropertyIds.CellAppearance, propChange );
		}

		#endregion OnSubObjectPropChanged

		#region ILayoutItem

		bool ILayoutItem.IsVisible
		{
			get { return this.visible; }
		}

		Size ILayoutItem.PreferredSize
		{
			get
			{
				// Width comes from the column itself and height from the set's layout manager, or
				// the default row height for a column with no set.
				int height = null != this.columnSet ? this.columnSet.LayoutManager.CellHeight : ColumnSetLayoutManager.DefaultRowHeight;
				return new Size( this.width, height );
			}
		}

		#endregion ILayoutItem

		#region IAdjustableLayoutItem

		bool IAdjustableLayoutItem.CanStartAdjustment( MouseEventArgs e, bool allowSpanResize, Orientation direction, UIElement element )
		{
			// Only horizontal drags start, and only when the resolved settings allow resizing
			// cells horizontally.
			if ( Orientation.Horizontal != direction || !this.SettingsResolved.CanResizeCellHorizontal )
				return false;

			// Deltas arrive relative to the drag's start, so the start width is kept: deltas 20
			// then 35 from 100 give 120 then 135, not 155.
			this.adjustmentStartWidth = this.width;
			return true;
		}

		void IAdjustableLayoutItem.OnNewDeltaX( int newDeltaX, UIElement element )
		{
			// Resize live while the edge is dragged.
			this.Width = this.AdjustmentStartWidth + newDeltaX;
		}

		void IAdjustableLayoutItem.OnNewDeltaY( int newDeltaY, UIElement element )
		{
			// Cells are not resized vertically in the one-row layout.
		}

		Cursor IAdjustableLayoutItem.GetAdjustableCursor( Point point, bool allowSpanResize, LayoutItemResizeDirection resizeDirection )
		{
			// Up-down resizing gets no cursor; every other direction shows the vertical splitter.
			return LayoutItemResizeDirection.UpDown == resizeDirection ? null : Cursors.VSplit;
		}

		void IAdjustableLayoutItem.OnElementAdjustmentAborted( )
		{
			// A start width of -1 means no adjustment is under way, so an abort without a start
			// leaves the width alone.
			if ( this.adjustmentStartWidth >= 0 )
				this.Width = this.adjustmentStartWidth;

			this.adjustmentStartWidth = -1;
		}

		void IAdjustableLayoutItem.GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range, UIElement element, LayoutItemResizeDirection resizeDirection )
		{
			range = new UIElementAdjustmentRangeParams( );

			// The right edge may move left until the column is at its minimum width, and right up to the control's right edge.
			UltraTree tree = this.Control;
			Rectangle rect = null != element ? element.Rect : Rectangle.Empty;

			// For a 100 pixel element the edge may move 92 pixels left; with its right edge at 300
			// in a 500 pixel client it may move 200 right, and without a tree there is no right
			// limit.
			range.maxDeltaLeft = Math.Max( 0, rect.Width - UltraTreeNodeColumn.MinimumWidth );
			range.maxDeltaRight = null != tree ? Math.Max( 0, tree.ClientSize.Width - rect.Right ) : int.MaxValue;
		}

		bool IAdjustableLayoutItem.SupportsLeftRightAdjustmentsFromPoint( Point point, bool allowSpanResize )
		{
			return this.SettingsResolved.CanResizeCellHorizontal;
		}

		bool IAdjustableLayoutItem.SupportsUpDownAdjustmentsFromPoint( Point point, bool allowSpanResize )
		{
			return false;
		}

		void IAdjustableLayoutItem.ApplyAdjustment( Point delta, UIElement element )
		{
			// The final width goes through the Width setter, so it is clamped to MinimumWidth;
			// clearing the start width ends the adjustment.
			this.Width = this.AdjustmentStartWidth + delta.X;
			this.adjustmentStartWidth = -1;
		}

		private int AdjustmentStartWidth
		{
			// Without an adjustment under way, a delta is applied to the current width.
			get { return this.adjustmentStartWidth >= 0 ? this.adjustmentStartWidth : this.width; }
		}

		#endregion IAdjustableLayoutItem

		#region ISerializable

		/// <summary>
		/// Serializes the column's settings.
		/// </summary>
		[ System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter ) ]
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Utils.SerializeProperty( info, "Key", this.Key );
			// Text is written only when set, so a deserialized column still falls back to its key.
			if ( null != this.text )
				Utils.SerializeProperty( info, "Text", this.text );
			Utils.SerializeProperty( info, "Width", this.width );
			Utils.SerializeProperty( info, "Visible", this.visible );
			Utils.SerializeProperty( info, "SortType", this.sortType );
			Utils.SerializeProperty( info, "AutoSizeMode", this.autoSizeMode );
			// The assembly-qualified name lets the constructor's Type.GetType find a type that
			// lives outside this assembly.
			if ( null != this.dataType )
				Utils.SerializeProperty( info, "DataType", this.dataType.AssemblyQualifiedName );
			// An appearance is written only if it was created and reports it should serialize, so
			// a column never read for appearances writes none.
			if ( null != this.cellAppearance && this.cellAppearance.ShouldSerialize( ) )
				Utils.SerializeProperty( info, "CellAppearance", this.cellAppearance );
			if ( null != this.headerAppearance && this.headerAppearance.ShouldSerialize( ) )
				Utils.SerializeProperty( info, "HeaderAppearance", this.headerAppearance );
			this.SerializeTag( info );
		}

		#endregion ISerializable

		#region CellEditorOwner

		// The editor owner of cells: the owner context is the cell's UltraTreeNodeCellUIElement.
		private class CellEditorOwner : EmbeddableEditorOwnerBase
		{
			public override object GetValue( object ownerContext )
			{
				UltraTreeNodeCellUIElement element = ownerContext as UltraTreeNodeCellUIElement;
				// Returns null when the context is not a cell element or the element's node has no
				// cell for its DataColumn.
				if ( null == element || !element.Node.Cells.HasCell( element.DataColumn ) )
					return null;

				return element.Node.GetCellValue( element.DataColumn );
			}

			public override void ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				UltraTreeNodeCellUIElement element = ownerContext as UltraTreeNodeCellUIElement;
				if ( null != element )
					element.Column.SettingsResolved.ResolveCellAppearance( element.Node, ref appearance, ref requestedProps );
			}
		}

		#endregion CellEditorOwner

		#region Private Variables

		/// <summary>
		/// One shared owner serves every column's editor.
		/// </summary>
		private static readonly CellEditorOwner cellEditorOwner = new CellEditorOwner( );

		private string text;
		/// <summary>
		/// Starting width of a new column, well above MinimumWidth.
		/// </summary>
		private int width = 100;
		/// <summary>
		/// Minus one marks that no width adjustment is under way.
		/// </summary>
		private int adjustmentStartWidth = -1;
		private bool visible = true;
		private SortType sortType = SortType.None;
		private Type dataType;
		private EmbeddableEditorBase editor;
		private ColumnAutoSizeMode autoSizeMode = ColumnAutoSizeMode.Default;
		private Appearance cellAppearance;
		private Appearance headerAppearance;
		private UltraTreeColumnSet columnSet;
		private UltraTreeNodeColumn clonedFromColumn;
		private ColumnLayoutInfo layoutInfo;
		private ColumnSettingsResolved settingsResolved;

		#endregion Private Variables
	}
}
