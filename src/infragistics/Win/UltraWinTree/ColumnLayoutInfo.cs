using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Where a column's cell sits in the grid of a node's cell area: its origin and span in grid cells, and its insets.
	/// The plain layout puts the visible columns side by side in one row, so every column's origin row is 0 and its spans are 1.
	/// </summary>
	public class ColumnLayoutInfo
	{
		#region Constructor

		/// <summary>
		/// Creates the layout info of a column.
		/// </summary>
		/// <param name="column">The column it describes.</param>
		public ColumnLayoutInfo( UltraTreeNodeColumn column )
		{
			this.column = column;
		}

		#endregion Constructor

		#region Column

		/// <summary>
		/// The column that this object describes.
		/// </summary>
		public UltraTreeNodeColumn Column
		{
			get { return this.column; }
		}

		#endregion Column

		#region OriginX

		/// <summary>
		/// The grid column of the cell: its position among the column set's visible columns (-1 when it is not visible).
		/// </summary>
		public int OriginX
		{
			get
			{
				UltraTreeColumnSet columnSet = this.column.ColumnSet;
				return null != columnSet ? columnSet.VisibleColumns.IndexOf( this.column ) : -1;
			}
		}

		#endregion OriginX

		#region OriginY

		/// <summary>
		/// The grid row of the cell; the plain layout has one row.
		/// </summary>
		public int OriginY
		{
			get { return 0; }
		}

		#endregion OriginY

		#region SpanX

		/// <summary>
		/// The number of grid columns the cell spans.
		/// </summary>
		public int SpanX
		{
			get { return 1; }
		}

		#endregion SpanX

		#region SpanY

		/// <summary>
		/// The number of grid rows the cell spans.
		/// </summary>
		public int SpanY
		{
			get { return 1; }
		}

		#endregion SpanY

		#region CellInsets

		/// <summary>
		/// The space left free around the cell.
		/// </summary>
		public ColumnInsets CellInsets
		{
			get { return this.cellInsets; }
		}

		#endregion CellInsets

		#region Private Variables

		private UltraTreeNodeColumn column;
		private ColumnInsets cellInsets = new ColumnInsets( );

		#endregion Private Variables
	}
}
