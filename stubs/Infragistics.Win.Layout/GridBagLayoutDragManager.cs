// Stand-in for Infragistics.Win.Layout.GridBagLayoutDragManager (vendor framework, not shipped here):
// only whether a resize drag changes an item's span instead of its size.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.Layout
{
	public class GridBagLayoutDragManager
	{
		#region IsInSpanResizeMode

		public bool IsInSpanResizeMode
		{
			get { return Keys.Control == ( Control.ModifierKeys & Keys.Control ); }
		}

		#endregion IsInSpanResizeMode
	}
}
