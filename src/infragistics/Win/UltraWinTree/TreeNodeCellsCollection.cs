using System;
using System.Collections;
using System.Drawing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The cells of a node: one per column of the node's column set, created when first asked for.
	/// </summary>
	public class TreeNodeCellsCollection
	{
		#region Constructor

		internal TreeNodeCellsCollection( UltraTreeNode node )
		{
			this.node = node;
		}

		#endregion Constructor

		#region Count

		/// <summary>
		/// The number of cells: the number of columns of the node's column set (0 when the node shows no columns).
		/// </summary>
		public int Count
		{
			get
			{
				TreeColumnsCollection columns = this.Columns;
				return null != columns ? columns.Count : 0;
			}
		}

		#endregion Count

		#region Indexers

		/// <summary>
		/// The cell of a column of the node's column set (or of the column with the same key).
		/// </summary>
		public UltraTreeNodeCell this[ UltraTreeNodeColumn column ]
		{
			get
			{
				UltraTreeNodeColumn dataColumn = this.node.GetDataColumnFromDisplayColumn( column );
				if ( !this.HasCell( dataColumn ) )
					throw new ArgumentException( "The column is not a column of the node's column set.", "column" );

				if ( null == this.cells )
					this.cells = new Hashtable( );

				UltraTreeNodeCell cell = this.cells[ dataColumn ] as UltraTreeNodeCell;
				if ( null == cell )
				{
					cell = new UltraTreeNodeCell( this.node, dataColumn );
					this.cells[ dataColumn ] = cell;
				}

				return cell;
			}
		}

		/// <summary>
		/// The cell of the column at an index of the node's column set.
		/// </summary>
		public UltraTreeNodeCell this[ int index ]
		{
			get
			{
				if ( index < 0 || index >= this.Count )
					throw new ArgumentOutOfRangeException( "index" );

				return this[ this.Columns[ index ] ];
			}
		}

		#endregion Indexers

		#region HasCell

		/// <summary>
		/// Whether the node has a cell for a column: when the column belongs to the node's column set.
		/// </summary>
		public bool HasCell( UltraTreeNodeColumn column )
		{
			TreeColumnsCollection columns = this.Columns;
			return null != column && null != columns && columns.Contains( column );
		}

		#endregion HasCell

		#region GetUiaProviderStub

		internal TreeNodeCellsCollectionUiaProviderStub GetUiaProviderStub( )
		{
			if ( null == this.uiaProviderStub )
				this.uiaProviderStub = new TreeNodeCellsCollectionUiaProviderStub( this );

			return this.uiaProviderStub;
		}

		#endregion GetUiaProviderStub

		#region Columns

		private TreeColumnsCollection Columns
		{
			get
			{
				UltraTreeColumnSet columnSet = this.node.DataColumnSetResolved;
				return null != columnSet ? columnSet.Columns : null;
			}
		}

		#endregion Columns

		#region TreeNodeCellsCollectionUiaProviderStub

		internal class TreeNodeCellsCollectionUiaProviderStub : FragmentUIAProviderStub
		{
			internal TreeNodeCellsCollectionUiaProviderStub( TreeNodeCellsCollection cells ) : base( cells )
			{
			}

			private TreeNodeCellsCollection Cells
			{
				get { return (TreeNodeCellsCollection)this.Context; }
			}

			public override IRawElementProviderFragment GetParent( )
			{
				return this.Cells.node.GetUiaProviderStub( ).Provider;
			}

			public override IRawElementProviderFragment GetFirstChild( )
			{
				return this.GetChild( 0, true );
			}

			public override IRawElementProviderFragment GetLastChild( )
			{
				return this.GetChild( this.VisibleColumns.Count - 1, false );
			}

			public override IRawElementProviderFragment NavigateChildren( FragmentUIAProviderStub childStub, bool forward )
			{
				UltraTreeNodeCell.CellUiaProviderStub cellStub = childStub as UltraTreeNodeCell.CellUiaProviderStub;
				if ( null == cellStub )
					return null;

				UltraTreeNodeColumn displayColumn = this.Cells.node.GetDisplayColumnFromDataColumn( cellStub.Cell.Column );
				int index = this.VisibleColumns.IndexOf( displayColumn );
				if ( index < 0 )
					return null;

				return this.GetChild( forward ? index + 1 : index - 1, forward );
			}

			public override ControlType GetControlType( )
			{
				return ControlType.Custom;
			}

			protected override string GetDefaultName( )
			{
				return "Cells";
			}

			protected override string CreateAutomationId( )
			{
				return "Cells";
			}

			protected override Control GetMarshallingControl( )
			{
				return this.Cells.node.Control;
			}

			// the union of the cells' rectangles
			public override Rectangle GetBoundingRectangle( )
			{
				TreeNodeCellsCollection cells = this.Cells;
				Rectangle rect = Rectangle.Empty;

				foreach ( UltraTreeNodeColumn column in this.VisibleColumns )
				{
					UltraTreeNodeColumn dataColumn = cells.node.GetDataColumnFromDisplayColumn( column );
					Rectangle bounds = cells.HasCell( dataColumn ) ? cells[ dataColumn ].GetUiaProviderStub( ).GetBoundingRectangle( ) : Rectangle.Empty;

					if ( !bounds.IsEmpty )
						rect = rect.IsEmpty ? bounds : Rectangle.Union( rect, bounds );
				}

				return rect;
			}

			// The stub of the first cell from index on (forward) or back whose column has a cell in the node.
			private IRawElementProviderFragment GetChild( int index, bool forward )
			{
				TreeNodeCellsCollection cells = this.Cells;
				ArrayList columns = this.VisibleColumns;

				for ( int i = index; i >= 0 && i < columns.Count; i += forward ? 1 : -1 )
				{
					UltraTreeNodeColumn dataColumn = cells.node.GetDataColumnFromDisplayColumn( (UltraTreeNodeColumn)columns[ i ] );
					if ( cells.HasCell( dataColumn ) )
						return cells[ dataColumn ].GetUiaProviderStub( ).Provider;
				}

				return null;
			}

			private ArrayList VisibleColumns
			{
				get
				{
					ArrayList list = new ArrayList( );
					UltraTreeColumnSet columnSet = this.Cells.node.DisplayColumnSetResolved;
					if ( null != columnSet )
					{
						foreach ( UltraTreeNodeColumn column in columnSet.VisibleColumns )
							list.Add( column );
					}

					return list;
				}
			}
		}

		#endregion TreeNodeCellsCollectionUiaProviderStub

		#region Private Variables

		private UltraTreeNode node;
		private Hashtable cells;
		private TreeNodeCellsCollectionUiaProviderStub uiaProviderStub;

		#endregion Private Variables
	}
}
