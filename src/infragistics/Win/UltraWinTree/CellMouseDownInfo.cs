/*
 * Built from a mouse-down event, the cell element that was hit and a flag; the constructor stores
 * none of them.
 */
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	internal class CellMouseDownInfo
	{
		#region Constructor

		internal CellMouseDownInfo( MouseEventArgs e, UltraTreeNodeCellUIElement element, bool canProcessMouse )
		{
		}

		#endregion Constructor
	}
}
