// Stand-in for Infragistics.Win.Layout.GridBagLayoutDragManager (vendor framework, not shipped here):
// only whether a resize drag changes an item's span instead of its size.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// Tracks resize drags of grid bag layout items.
	/// </summary>
	public class GridBagLayoutDragManager
	{
		#region IsInSpanResizeMode

		/// <summary>
		/// Whether a resize drag changes the span of an item rather than its size. In this stand-in
		/// span resizing is asked for by holding the Ctrl key.
		/// </summary>
		public bool IsInSpanResizeMode
		{
			get { return Keys.Control == ( Control.ModifierKeys & Keys.Control ); }
		}

		#endregion IsInSpanResizeMode
	}
}
