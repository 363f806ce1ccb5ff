using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	internal class CellMouseDownInfo
	{
		#region Constructor

		internal CellMouseDownInfo( MouseEventArgs e, UltraTreeNodeCellUIElement element, bool canProcessMouse )
		{
			this.mouseEventArgs = e;
			this.element = element;
			this.canProcessMouse = canProcessMouse;
		}

		#endregion Constructor

		#region MouseEventArgs

		internal MouseEventArgs MouseEventArgs
		{
			get { return this.mouseEventArgs; }
		}

		#endregion MouseEventArgs

		#region Element

		internal UltraTreeNodeCellUIElement Element
		{
			get { return this.element; }
		}

		#endregion Element

		#region CanProcessMouse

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
