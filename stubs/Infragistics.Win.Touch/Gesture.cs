// Stand-in for Infragistics.Win.Touch.Gesture and GestureInfo (vendor framework, not shipped here):
// what a gesture consumer is told and answers about a gesture.
using System;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Touch
{
	public class Gesture
	{
	}

	public class GestureInfo
	{
		#region Constructor

		public GestureInfo( ScrollBarInfo horizontalScrollInfo, ScrollBarInfo verticalScrollInfo, GestureModes gestureModes, UIElement element )
		{
			this.gestureModes = gestureModes;
			this.element = element;
		}

		#endregion Constructor

		#region Properties

		public GestureModes GestureModes
		{
			get { return this.gestureModes; }
		}

		public UIElement Element
		{
			get { return this.element; }
		}

		#endregion Properties

		#region Private Variables

		private GestureModes gestureModes;
		private UIElement element;

		#endregion Private Variables
	}
}
