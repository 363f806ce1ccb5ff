using System;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The settings of a column resolved: the column's own value, else its column set's resolved value.
	/// </summary>
	public class ColumnSettingsResolved
	{
		#region Constructor

		internal ColumnSettingsResolved( UltraTreeNodeColumn column )
		{
			this.column = column;
		}

		#endregion Constructor

		#region AllowCellSizing

		/// <summary>
		/// Whether the user may resize the column's cells; Horizontal for a column outside a set.
		/// </summary>
		public LayoutSizing AllowCellSizing
		{
			get { return null != this.ColumnSet ? this.ColumnSet.SettingsResolved.AllowCellSizing : LayoutSizing.Horizontal; }
		}

		#endregion AllowCellSizing

		#region AllowCellSpanSizing

		/// <summary>
		/// Span resizing is disabled: the plain layout has one row of cells, each spanning one grid cell.
		/// </summary>
		public GridBagLayoutAllowSpanSizing AllowCellSpanSizing
		{
			get { return GridBagLayoutAllowSpanSizing.ResizingDisabled; }
		}

		#endregion AllowCellSpanSizing

		#region CanResizeCellHorizontal

		/// <summary>
		/// Whether the cells' width can be changed by the user.
		/// </summary>
		public bool CanResizeCellHorizontal
		{
			get
			{
				LayoutSizing sizing = this.AllowCellSizing;
				return LayoutSizing.Horizontal == sizing || LayoutSizing.Both == sizing;
			}
		}

		#endregion CanResizeCellHorizontal

		#region AutoSizeMode

		/// <summary>
		/// Which nodes are measured when the column is auto-sized.
		/// </summary>
		public ColumnAutoSizeMode AutoSizeMode
		{
			get
			{
				if ( ColumnAutoSizeMode.Default != this.column.AutoSizeMode )
					return this.column.AutoSizeMode;

				return null != this.ColumnSet ? this.ColumnSet.SettingsResolved.AutoSizeMode : ColumnAutoSizeMode.VisibleNodes;
			}
		}

		#endregion AutoSizeMode

		#region BorderStyleCell

		/// <summary>
		/// The border style of the column's cells.
		/// </summary>
		public UIElementBorderStyle BorderStyleCell
		{
			get { return null != this.ColumnSet ? this.ColumnSet.SettingsResolved.BorderStyleCell : UIElementBorderStyle.Solid; }
		}

		#endregion BorderStyleCell

		#region LabelPosition

		/// <summary>
		/// Where the column's label shows relative to its cells.
		/// </summary>
		public NodeLayoutLabelPosition LabelPosition
		{
			get { return null != this.ColumnSet ? this.ColumnSet.SettingsResolved.LabelPosition : NodeLayoutLabelPosition.Top; }
		}

		#endregion LabelPosition

		#region DisplaysCellTooltips

		/// <summary>
		/// Whether a cell whose text is cut off shows its full text in a tooltip when hovered (unless in design mode).
		/// </summary>
		public bool DisplaysCellTooltips
		{
			get { return !this.column.DesignMode; }
		}

		#endregion DisplaysCellTooltips

		#region IsCellEnabled

		/// <summary>
		/// Whether the column's cell of a node is enabled: when the node is.
		/// </summary>
		public bool IsCellEnabled( UltraTreeNode node )
		{
			return null != node && node.EnabledResolved;
		}

		#endregion IsCellEnabled

		#region CanActivateCell

		/// <summary>
		/// Whether the column's cell of a node can become the active cell: when it is enabled and the column visible.
		/// </summary>
		public bool CanActivateCell( UltraTreeNode node )
		{
			return this.column.Visible && this.IsCellEnabled( node );
		}

		#endregion CanActivateCell

		#region GetEditor

		/// <summary>
		/// The editor that shows a cell of the column: the column's Editor, else a text editor.
		/// </summary>
		public EmbeddableEditorBase GetEditor( UltraTreeNodeCell cell )
		{
			return null != this.column.Editor ? this.column.Editor : ColumnSettingsResolved.defaultEditor;
		}

		#endregion GetEditor

		#region ResolveCellAppearance

		/// <summary>
		/// Resolves the appearance of the column's cell of a node: the column's CellAppearance, then the node's resolved appearance.
		/// </summary>
		public void ResolveCellAppearance( UltraTreeNode node, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.column.HasCellAppearance )
				this.column.CellAppearance.MergeData( ref appearance, ref requestedProps );

			if ( null != node )
				node.ResolveAppearance( ref appearance, ref requestedProps, node.IsHotTracking, node.IsActive, node.ShouldDrawSelected, node.Expanded );
		}

		#endregion ResolveCellAppearance

		#region ColumnSet

		private UltraTreeColumnSet ColumnSet
		{
			get { return this.column.ColumnSet; }
		}

		#endregion ColumnSet

		#region Private Variables

		private static readonly EmbeddableEditorBase defaultEditor = new EditorWithText( );

		private UltraTreeNodeColumn column;

		#endregion Private Variables
	}
}
