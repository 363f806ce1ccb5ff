// Stand-in for Infragistics.Win.HeaderUIElementBase and SplitterUIElement (vendor framework, not shipped here):
// a raised header element, and a splitter bar that is dragged as a whole.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	public class HeaderUIElementBase : UIElement
	{
		public HeaderUIElementBase( UIElement parent ) : base( parent )
		{
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.RaisedSoft; }
		}
	}

	public class SplitterUIElement : AdjustableUIElement
	{
		public SplitterUIElement( UIElement parent, bool vertical ) : base( parent, vertical, !vertical )
		{
			this.vertical = vertical;
		}

		public override bool SupportsLeftRightAdjustmentsFromPoint( Point point )
		{
			return this.vertical && this.Rect.Contains( point );
		}

		public override bool SupportsUpDownAdjustmentsFromPoint( Point point )
		{
			return !this.vertical && this.Rect.Contains( point );
		}

		#region Private Variables

		private bool vertical;

		#endregion Private Variables
	}
}
