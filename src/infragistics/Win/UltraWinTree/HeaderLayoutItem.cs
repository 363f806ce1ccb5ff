using System;
using System.Drawing;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The layout item of a column's header in the header area of a column set.
	/// </summary>
	public class HeaderLayoutItem : ILayoutItem
	{
		#region Constructor

		internal HeaderLayoutItem( UltraTreeNodeColumn column )
		{
			this.column = column;
		}

		#endregion Constructor

		#region OwningColumn

		/// <summary>
		/// The column whose header this item is.
		/// </summary>
		public UltraTreeNodeColumn OwningColumn
		{
			get { return this.column; }
		}

		#endregion OwningColumn

		#region IsVisible

		/// <summary>
		/// Whether the header takes part in the layout: when its column is visible.
		/// </summary>
		public bool IsVisible
		{
			get { return this.column.Visible; }
		}

		#endregion IsVisible

		#region PreferredSize

		/// <summary>
		/// The column's width and the column set's header height.
		/// </summary>
		public Size PreferredSize
		{
			get
			{
				UltraTreeColumnSet columnSet = this.column.ColumnSet;
				int height = null != columnSet ? columnSet.LayoutManager.HeaderHeight : ColumnSetLayoutManager.DefaultRowHeight;
				return new Size( this.column.Width, height );
			}
		}

		#endregion PreferredSize

		#region Private Variables

		private UltraTreeNodeColumn column;

		#endregion Private Variables
	}
}
