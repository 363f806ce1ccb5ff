using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Where a column's cell sits in the grid of a node's cell area: its origin row, its row span and its insets.
	/// The plain layout puts the visible columns side by side in one row, so every column's origin row is 0 and its span is 1.
	/// </summary>
	public class ColumnLayoutInfo
	{
		#region OriginY

		/// <summary>
		/// The grid row of the cell; the plain layout has one row.
		/// </summary>
		public int OriginY
		{
			get { return 0; }
		}

		#endregion OriginY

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

		private ColumnInsets cellInsets = new ColumnInsets( );

		#endregion Private Variables
	}
}
