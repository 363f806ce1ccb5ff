// Stand-in for Infragistics.Win.Touch.Gesture and GestureInfo (vendor framework, not shipped here):
// what a gesture consumer is told and answers about a gesture.
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Touch
{
	public class Gesture
	{
	}

	public class GestureInfo
	{
		public GestureInfo( ScrollBarInfo horizontalScrollInfo, ScrollBarInfo verticalScrollInfo, GestureModes gestureModes, UIElement element )
		{
		}
	}
}
