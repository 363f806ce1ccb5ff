using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The cell of a node for a column: reads and writes the node's value for that column.
	/// </summary>
	public class UltraTreeNodeCell
	{
		#region Constructor

		internal UltraTreeNodeCell( UltraTreeNode node, UltraTreeNodeColumn column )
		{
			this.node = node;
			this.column = column;
		}

		#endregion Constructor

		#region Public Properties

		#region Node

		/// <summary>
		/// The node the cell belongs to.
		/// </summary>
		public UltraTreeNode Node
		{
			get { return this.node; }
		}

		#endregion Node

		#region Column

		/// <summary>
		/// The column of the cell.
		/// </summary>
		public UltraTreeNodeColumn Column
		{
			get { return this.column; }
		}

		#endregion Column

		#region Value

		/// <summary>
		/// The node's value for the column; a value set is converted to the column's DataType where it can be.
		/// </summary>
		public object Value
		{
			get { return this.node.GetCellValue( this.column ); }
			set
			{
				// Reading first brings the node's value table up to date with the column set.
				this.node.GetCellValue( this.column );
				this.node.CellValues[ this.column ] = this.column.ConvertValue( value );

				UIElement element = this.node.UIElement;
				if ( null != element )
					element.DirtyChildElements( true );
			}
		}

		#endregion Value

		#region Text

		/// <summary>
		/// The value as text: empty for null and DBNull.
		/// </summary>
		public string Text
		{
			get
			{
				object value = this.Value;
				return null == value || value is DBNull ? string.Empty : Convert.ToString( value, CultureInfo.CurrentCulture );
			}
		}

		#endregion Text

		#region IsInEditMode

		/// <summary>
		/// Whether the cell is the tree's active cell and being edited.
		/// </summary>
		public bool IsInEditMode
		{
			get
			{
				UltraTree tree = this.node.Control;
				return null != tree && tree.IsCellInEditMode && tree.ActiveCell == this;
			}
		}

		#endregion IsInEditMode

		#region AccessibilityObject

		/// <summary>
		/// The accessible object of the cell.
		/// </summary>
		public AccessibleObject AccessibilityObject
		{
			get
			{
				if ( null == this.accessibilityObject )
					this.accessibilityObject = new CellAccessibleObject( this );

				return this.accessibilityObject;
			}
		}

		#endregion AccessibilityObject

		#endregion Public Properties

		#region Methods

		#region EndEdit

		/// <summary>
		/// Ends editing the cell; true when the cell is not (or no longer) in edit mode.
		/// Cells are displayed only, so there is no edit to end or cancel.
		/// </summary>
		public bool EndEdit( bool cancel )
		{
			return !this.IsInEditMode;
		}

		#endregion EndEdit

		#region GetUiaProviderStub

		internal FragmentUIAProviderStub GetUiaProviderStub( )
		{
			if ( null == this.uiaProviderStub )
				this.uiaProviderStub = new CellUiaProviderStub( this );

			return this.uiaProviderStub;
		}

		#endregion GetUiaProviderStub

		#region GetUIElement

		internal UltraTreeNodeCellUIElement GetUIElement( )
		{
			UIElement nodeElement = this.node.UIElement;
			return null != nodeElement ? nodeElement.GetDescendant( typeof( UltraTreeNodeCellUIElement ), this.node, this.column ) as UltraTreeNodeCellUIElement : null;
		}

		#endregion GetUIElement

		#region GetScreenRect

		// The rectangle of an element on the screen; empty when there is no element or it is not on a control.
		private static Rectangle GetScreenRect( UIElement element )
		{
			return null != element && null != element.Control ? element.Control.RectangleToScreen( element.Rect ) : Rectangle.Empty;
		}

		#endregion GetScreenRect

		#endregion Methods

		#region CellAccessibleObject

		private class CellAccessibleObject : AccessibleObject
		{
			internal CellAccessibleObject( UltraTreeNodeCell cell )
			{
				this.cell = cell;
			}

			public override string Name
			{
				get { return this.cell.column.Text; }
			}

			public override string Value
			{
				get { return this.cell.Text; }
			}

			public override AccessibleRole Role
			{
				get { return AccessibleRole.Cell; }
			}

			public override Rectangle Bounds
			{
				get { return UltraTreeNodeCell.GetScreenRect( this.cell.GetUIElement( ) ); }
			}

			private UltraTreeNodeCell cell;
		}

		#endregion CellAccessibleObject

		#region CellUiaProviderStub

		internal class CellUiaProviderStub : FragmentUIAProviderStub
		{
			internal CellUiaProviderStub( UltraTreeNodeCell cell ) : base( cell )
			{
			}

			internal UltraTreeNodeCell Cell
			{
				get { return (UltraTreeNodeCell)this.Context; }
			}

			public override IRawElementProviderFragment GetParent( )
			{
				return this.Cell.node.Cells.GetUiaProviderStub( ).Provider;
			}

			public override Rectangle GetBoundingRectangle( )
			{
				return UltraTreeNodeCell.GetScreenRect( this.Cell.GetUIElement( ) );
			}

			public override ControlType GetControlType( )
			{
				return ControlType.Text;
			}

			protected override string GetDefaultName( )
			{
				return this.Cell.Text;
			}

			protected override string CreateAutomationId( )
			{
				return "Cell " + this.Cell.column.Key;
			}

			protected override bool GetIsEnabled( )
			{
				return this.Cell.column.SettingsResolved.IsCellEnabled( this.Cell.node );
			}

			protected override Control GetMarshallingControl( )
			{
				return this.Cell.node.Control;
			}
		}

		#endregion CellUiaProviderStub

		#region CellHeaderUiaProviderStub

		internal class CellHeaderUiaProviderStub : FragmentUIAProviderStub
		{
			internal CellHeaderUiaProviderStub( UltraTreeNode node, UltraTreeNodeColumn column ) : base( column )
			{
				this.node = node;
			}

			internal UltraTreeNodeColumn Column
			{
				get { return (UltraTreeNodeColumn)this.Context; }
			}

			internal ILayoutItem GetLayoutItem( )
			{
				UltraTreeColumnSet columnSet = this.Column.ColumnSet;
				if ( null == columnSet )
					return null;

				foreach ( HeaderLayoutItem item in columnSet.LayoutManager.HeaderAreaLayoutManager.LayoutItems )
				{
					if ( item.OwningColumn == this.Column )
						return item;
				}

				return null;
			}

			public override IRawElementProviderFragment GetParent( )
			{
				UltraTreeNode.ColumnHeaderAreaUiaProviderStub areaStub = this.node.GetColumnHeaderAreaUiaProviderStub( );
				return null != areaStub ? areaStub.Provider : null;
			}

			public override Rectangle GetBoundingRectangle( )
			{
				ColumnHeaderAreaUIElement area = this.node.GetColumnHeaderAreaUIElement( );
				return UltraTreeNodeCell.GetScreenRect( null != area ? area.GetHeaderElement( this.Column ) : null );
			}

			public override ControlType GetControlType( )
			{
				return ControlType.HeaderItem;
			}

			protected override string GetDefaultName( )
			{
				return this.Column.Text;
			}

			protected override string CreateAutomationId( )
			{
				return "Header " + this.Column.Key;
			}

			protected override Control GetMarshallingControl( )
			{
				return this.node.Control;
			}

			private UltraTreeNode node;
		}

		#endregion CellHeaderUiaProviderStub

		#region Private Variables

		private UltraTreeNode node;
		private UltraTreeNodeColumn column;
		private AccessibleObject accessibilityObject;
		private CellUiaProviderStub uiaProviderStub;

		#endregion Private Variables
	}
}
