using System;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The settings of a column set resolved: the set's own value (the tree's column settings for the cells' border style), else the default.
	/// </summary>
	public class ColumnSetSettingsResolved
	{
		#region Constructor

		internal ColumnSetSettingsResolved( UltraTreeColumnSet columnSet )
		{
			this.columnSet = columnSet;
		}

		#endregion Constructor

		#region LabelStyle

		/// <summary>
		/// Whether labels show in a separate header area (the default) or with the cells.
		/// </summary>
		public NodeLayoutLabelStyle LabelStyle
		{
			get { return NodeLayoutLabelStyle.Default != this.columnSet.LabelStyle ? this.columnSet.LabelStyle : NodeLayoutLabelStyle.Separate; }
		}

		#endregion LabelStyle

		#region LabelPosition

		/// <summary>
		/// Where labels show relative to the cells; Top by default.
		/// </summary>
		public NodeLayoutLabelPosition LabelPosition
		{
			get { return NodeLayoutLabelPosition.Default != this.columnSet.LabelPosition ? this.columnSet.LabelPosition : NodeLayoutLabelPosition.Top; }
		}

		#endregion LabelPosition

		#region AutoSizeMode

		/// <summary>
		/// Which nodes are measured when a column is auto-sized; VisibleNodes by default.
		/// </summary>
		public ColumnAutoSizeMode AutoSizeMode
		{
			get { return ColumnAutoSizeMode.Default != this.columnSet.AutoSizeMode ? this.columnSet.AutoSizeMode : ColumnAutoSizeMode.VisibleNodes; }
		}

		#endregion AutoSizeMode

		#region AllowCellSizing

		/// <summary>
		/// Whether the user may resize cells.
		/// </summary>
		public LayoutSizing AllowCellSizing
		{
			get { return this.columnSet.AllowCellSizing; }
		}

		#endregion AllowCellSizing

		#region BorderStyleCell

		/// <summary>
		/// The border style of the cells; Solid by default.
		/// </summary>
		public UIElementBorderStyle BorderStyleCell
		{
			get
			{
				UltraTreeColumnSettings settings = this.columnSet.ColumnSettings;
				if ( null != settings && UIElementBorderStyle.Default != settings.BorderStyleCell )
					return settings.BorderStyleCell;

				return UIElementBorderStyle.Solid;
			}
		}

		#endregion BorderStyleCell

		#region Private Variables

		private UltraTreeColumnSet columnSet;

		#endregion Private Variables
	}
}
