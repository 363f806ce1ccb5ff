// Stand-in for the gesture event args of Infragistics.Win.Touch (vendor framework, not shipped here):
// the arguments of the gesture events that UltraControlBase raises and UltraTree filters.
using System;
using System.Drawing;

namespace Infragistics.Win.Touch
{
	public class GestureEventArgs : EventArgs
	{
		#region Constructor

		public GestureEventArgs( Point location )
		{
			this.location = location;
		}

		#endregion Constructor

		#region Location

		public Point Location
		{
			get { return this.location; }
		}

		#endregion Location

		#region Private Variables

		private Point location;

		#endregion Private Variables
	}

	public class GestureQueryStatusEventArgs : GestureEventArgs
	{
		public GestureQueryStatusEventArgs( Point location ) : base( location )
		{
		}
	}

	public class GestureStartingEventArgs : GestureEventArgs
	{
		public GestureStartingEventArgs( Point location ) : base( location )
		{
		}

		public bool Cancel
		{
			get { return this.cancel; }
			set { this.cancel = value; }
		}

		private bool cancel;
	}

	public class GestureCompletedEventArgs : GestureEventArgs
	{
		public GestureCompletedEventArgs( Point location ) : base( location )
		{
		}
	}

	public class PanGestureEventArgs : GestureEventArgs
	{
		public PanGestureEventArgs( Point location, Size delta ) : base( location )
		{
			this.delta = delta;
		}

		public Size Delta
		{
			get { return this.delta; }
		}

		private Size delta;
	}

	public class ZoomGestureEventArgs : GestureEventArgs
	{
		public ZoomGestureEventArgs( Point location, double scaleFactor ) : base( location )
		{
		}
	}

	public class RotateGestureEventArgs : GestureEventArgs
	{
		public RotateGestureEventArgs( Point location, double angle ) : base( location )
		{
		}
	}

	public class PressAndTapGestureEventArgs : GestureEventArgs
	{
		public PressAndTapGestureEventArgs( Point location ) : base( location )
		{
		}
	}

	public class TwoFingerTapGestureEventArgs : GestureEventArgs
	{
		public TwoFingerTapGestureEventArgs( Point location ) : base( location )
		{
		}
	}

	public class PressAndHoldGestureEventArgs : GestureEventArgs
	{
		public PressAndHoldGestureEventArgs( Point location ) : base( location )
		{
		}
	}
}
