// Stand-in for Infragistics.Win.HeaderUIElementBase and SplitterUIElement (vendor framework, not shipped here):
// a raised header element, and a splitter bar that is dragged as a whole.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>A header (e.g. of a column): a raised element.</summary>
	public class HeaderUIElementBase : UIElement
	{
		/// <summary>Creates a header element.</summary>
		public HeaderUIElementBase( UIElement parent ) : base( parent )
		{
		}

		/// <summary>Headers are raised.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.RaisedSoft; }
		}
	}

	/// <summary>A splitter bar: all of it is its adjustable area, left-right for a vertical bar, else up-down.</summary>
	public class SplitterUIElement : AdjustableUIElement
	{
		/// <summary>Creates a vertical (left-right) or horizontal (up-down) splitter.</summary>
		public SplitterUIElement( UIElement parent, bool vertical ) : base( parent, vertical, !vertical )
		{
			this.vertical = vertical;
		}

		/// <summary>True over the whole bar of a vertical splitter.</summary>
		public override bool SupportsLeftRightAdjustmentsFromPoint( Point point )
		{
			return this.vertical && this.Rect.Contains( point );
		}

		/// <summary>True over the whole bar of a horizontal splitter.</summary>
		public override bool SupportsUpDownAdjustmentsFromPoint( Point point )
		{
			return !this.vertical && this.Rect.Contains( point );
		}

		#region Private Variables

		private bool vertical;

		#endregion Private Variables
	}
}
