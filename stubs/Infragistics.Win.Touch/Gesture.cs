// Stand-in for Infragistics.Win.Touch.Gesture and GestureInfo (vendor framework, not shipped here):
// what a gesture consumer is told and answers about a gesture.
using System;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// A gesture that starts on a control.
	/// </summary>
	public class Gesture
	{
		#region Constructor

		/// <summary>
		/// Creates a gesture of the given mode.
		/// </summary>
		public Gesture( GestureModes mode )
		{
			this.mode = mode;
		}

		#endregion Constructor

		#region Mode

		/// <summary>
		/// The kind of gesture.
		/// </summary>
		public GestureModes Mode
		{
			get { return this.mode; }
		}

		#endregion Mode

		#region Private Variables

		private GestureModes mode;

		#endregion Private Variables
	}

	/// <summary>
	/// What gestures may do at a point of a control: the gesture modes, the scroll bars that panning
	/// moves (null where none) and the element that the gestures act on.
	/// </summary>
	public class GestureInfo
	{
		#region Constructor

		/// <summary>
		/// Creates the gesture info.
		/// </summary>
		public GestureInfo( ScrollBarInfo horizontalScrollInfo, ScrollBarInfo verticalScrollInfo, GestureModes gestureModes, UIElement element )
		{
			this.horizontalScrollInfo = horizontalScrollInfo;
			this.verticalScrollInfo = verticalScrollInfo;
			this.gestureModes = gestureModes;
			this.element = element;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The scroll bar that horizontal panning moves, or null.
		/// </summary>
		public ScrollBarInfo HorizontalScrollInfo
		{
			get { return this.horizontalScrollInfo; }
		}

		/// <summary>
		/// The scroll bar that vertical panning moves, or null.
		/// </summary>
		public ScrollBarInfo VerticalScrollInfo
		{
			get { return this.verticalScrollInfo; }
		}

		/// <summary>
		/// The gestures allowed at the point.
		/// </summary>
		public GestureModes GestureModes
		{
			get { return this.gestureModes; }
		}

		/// <summary>
		/// The element the gestures act on, or null.
		/// </summary>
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
