using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The space left free around a column's cell inside the area that the layout gives it.
	/// </summary>
	[ Serializable() ]
	public class ColumnInsets
	{
		#region Left

		/// <summary>
		/// The space at the left of the cell.
		/// </summary>
		public int Left
		{
			get { return this.left; }
			set { this.left = Math.Max( 0, value ); }
		}

		#endregion Left

		#region Top

		/// <summary>
		/// The space above the cell.
		/// </summary>
		public int Top
		{
			get { return this.top; }
			set { this.top = Math.Max( 0, value ); }
		}

		#endregion Top

		#region Right

		/// <summary>
		/// The space at the right of the cell.
		/// </summary>
		public int Right
		{
			get { return this.right; }
			set { this.right = Math.Max( 0, value ); }
		}

		#endregion Right

		#region Bottom

		/// <summary>
		/// The space below the cell.
		/// </summary>
		public int Bottom
		{
			get { return this.bottom; }
			set { this.bottom = Math.Max( 0, value ); }
		}

		#endregion Bottom

		#region Private Variables

		private int left;
		private int top;
		private int right;
		private int bottom;

		#endregion Private Variables
	}
}
