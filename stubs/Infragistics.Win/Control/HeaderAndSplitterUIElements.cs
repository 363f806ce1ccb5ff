// Stand-in for Infragistics.Win.HeaderUIElementBase and SplitterUIElement (vendor framework, not shipped here):
// a raised header element, and a splitter bar that is dragged as a whole.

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

	// Never created here: the tree only asks whether an element is one.
	public abstract class SplitterUIElement : AdjustableUIElement
	{
		protected SplitterUIElement( UIElement parent ) : base( parent, true, false )
		{
		}
	}
}
