// Stand-in for the gesture event args of Infragistics.Win.Touch (vendor framework, not shipped here):
// the arguments of the gesture events that UltraControlBase raises and UltraTree filters.
using System;
using System.Drawing;

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// The base of the gesture event arguments: where the gesture happens.
	/// </summary>
	public class GestureEventArgs : EventArgs
	{
		#region Constructor

		/// <summary>
		/// Creates the arguments for a gesture at a point in client coordinates.
		/// </summary>
		public GestureEventArgs( Point location )
		{
			this.location = location;
		}

		#endregion Constructor

		#region Location

		/// <summary>
		/// The point of the gesture in client coordinates.
		/// </summary>
		public Point Location
		{
			get { return this.location; }
		}

		#endregion Location

		#region Private Variables

		private Point location;

		#endregion Private Variables
	}

	/// <summary>
	/// Arguments of the GestureQueryStatus event.
	/// </summary>
	public class GestureQueryStatusEventArgs : GestureEventArgs
	{
		/// <summary>
		/// Creates the arguments.
		/// </summary>
		public GestureQueryStatusEventArgs( Point location ) : base( location )
		{
		}
	}

	/// <summary>
	/// Arguments of the GestureStarting event; setting Cancel stops the gesture.
	/// </summary>
	public class GestureStartingEventArgs : GestureEventArgs
	{
		/// <summary>
		/// Creates the arguments.
		/// </summary>
		public GestureStartingEventArgs( Point location ) : base( location )
		{
		}

		/// <summary>
		/// Whether the gesture is cancelled.
		/// </summary>
		public bool Cancel
		{
			get { return this.cancel; }
			set { this.cancel = value; }
		}

		private bool cancel;
	}

	/// <summary>
	/// Arguments of the GestureCompleted event.
	/// </summary>
	public class GestureCompletedEventArgs : GestureEventArgs
	{
		/// <summary>
		/// Creates the arguments.
		/// </summary>
		public GestureCompletedEventArgs( Point location ) : base( location )
		{
		}
	}

	/// <summary>
	/// Arguments of the PanGesture event.
	/// </summary>
	public class PanGestureEventArgs : GestureEventArgs
	{
		/// <summary>
		/// Creates the arguments for a pan by a distance in pixels.
		/// </summary>
		public PanGestureEventArgs( Point location, Size delta ) : base( location )
		{
			this.delta = delta;
		}

		/// <summary>
		/// The distance panned, in pixels.
		/// </summary>
		public Size Delta
		{
			get { return this.delta; }
		}

		private Size delta;
	}

	/// <summary>
	/// Arguments of the ZoomGesture event.
	/// </summary>
	public class ZoomGestureEventArgs : GestureEventArgs
	{
		/// <summary>
		/// Creates the arguments for a zoom by a scale factor.
		/// </summary>
		public ZoomGestureEventArgs( Point location, double scaleFactor ) : base( location )
		{
			this.scaleFactor = scaleFactor;
		}

		/// <summary>
		/// The scale factor of the zoom (greater than 1 zooms in).
		/// </summary>
		public double ScaleFactor
		{
			get { return this.scaleFactor; }
		}

		private double scaleFactor;
	}

	/// <summary>
	/// Arguments of the RotateGesture event.
	/// </summary>
	public class RotateGestureEventArgs : GestureEventArgs
	{
		/// <summary>
		/// Creates the arguments for a rotation by an angle in degrees.
		/// </summary>
		public RotateGestureEventArgs( Point location, double angle ) : base( location )
		{
			this.angle = angle;
		}

		/// <summary>
		/// The angle of the rotation in degrees.
		/// </summary>
		public double Angle
		{
			get { return this.angle; }
		}

		private double angle;
	}

	/// <summary>
	/// Arguments of the PressAndTapGesture event.
	/// </summary>
	public class PressAndTapGestureEventArgs : GestureEventArgs
	{
		/// <summary>
		/// Creates the arguments.
		/// </summary>
		public PressAndTapGestureEventArgs( Point location ) : base( location )
		{
		}
	}

	/// <summary>
	/// Arguments of the TwoFingerTapGesture event.
	/// </summary>
	public class TwoFingerTapGestureEventArgs : GestureEventArgs
	{
		/// <summary>
		/// Creates the arguments.
		/// </summary>
		public TwoFingerTapGestureEventArgs( Point location ) : base( location )
		{
		}
	}

	/// <summary>
	/// Arguments of the PressAndHoldGesture event.
	/// </summary>
	public class PressAndHoldGestureEventArgs : GestureEventArgs
	{
		/// <summary>
		/// Creates the arguments.
		/// </summary>
		public PressAndHoldGestureEventArgs( Point location ) : base( location )
		{
		}
	}
}
