using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// What a cell element passes to its node when the mouse is pressed on it.
	/// </summary>
	internal class CellMouseDownInfo
	{
		#region Constructor

		/// <summary>
		/// Creates the information of one mouse down on a cell.
		/// </summary>
		internal CellMouseDownInfo( MouseEventArgs e, UltraTreeNodeCellUIElement element, bool canProcessMouse )
		{
			this.mouseEventArgs = e;
			this.element = element;
			this.canProcessMouse = canProcessMouse;
		}

		#endregion Constructor

		#region MouseEventArgs

		/// <summary>
		/// The mouse event.
		/// </summary>
		internal MouseEventArgs MouseEventArgs
		{
			get { return this.mouseEventArgs; }
		}

		#endregion MouseEventArgs

		#region Element

		/// <summary>
		/// The cell element that was pressed.
		/// </summary>
		internal UltraTreeNodeCellUIElement Element
		{
			get { return this.element; }
		}

		#endregion Element

		#region CanProcessMouse

		/// <summary>
		/// True when the press is on the cell's editor element (and not on an edge that resizes).
		/// </summary>
		internal bool CanProcessMouse
		{
			get { return this.canProcessMouse; }
		}

		#endregion CanProcessMouse

		#region Private Variables

		private MouseEventArgs mouseEventArgs;
		private UltraTreeNodeCellUIElement element;
		private bool canProcessMouse;

		#endregion Private Variables
	}
}
