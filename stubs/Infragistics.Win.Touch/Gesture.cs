// Stand-in for Infragistics.Win.Touch.Gesture and GestureInfo (vendor framework, not shipped here):
// what a gesture consumer is told and answers about a gesture.
using System;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Touch
{
	public class Gesture
	{
		#region Constructor

		public Gesture( GestureModes mode )
		{
			this.mode = mode;
		}

		#endregion Constructor

		#region Mode

		public GestureModes Mode
		{
			get { return this.mode; }
		}

		#endregion Mode

		#region Private Variables

		private GestureModes mode;

		#endregion Private Variables
	}

	public class GestureInfo
	{
		#region Constructor

		public GestureInfo( ScrollBarInfo horizontalScrollInfo, ScrollBarInfo verticalScrollInfo, GestureModes gestureModes, UIElement element )
		{
			this.horizontalScrollInfo = horizontalScrollInfo;
			this.verticalScrollInfo = verticalScrollInfo;
			this.gestureModes = gestureModes;
			this.element = element;
		}

		#endregion Constructor

		#region Properties

		public ScrollBarInfo HorizontalScrollInfo
		{
			get { return this.horizontalScrollInfo; }
		}

		public ScrollBarInfo VerticalScrollInfo
		{
			get { return this.verticalScrollInfo; }
		}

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

		private ScrollBarInfo horizontalScrollInfo;
		private ScrollBarInfo verticalScrollInfo;
		private GestureModes gestureModes;
		private UIElement element;

		#endregion Private Variables
	}
}
