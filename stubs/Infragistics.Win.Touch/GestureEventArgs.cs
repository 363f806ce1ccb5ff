// Stand-in for the gesture event args of Infragistics.Win.Touch (vendor framework, not shipped here):
// the arguments of the gesture events that UltraControlBase raises and UltraTree filters.
using System;

namespace Infragistics.Win.Touch
{
	public class GestureEventArgs : EventArgs
	{
	}

	public class GestureQueryStatusEventArgs : GestureEventArgs
	{
	}

	public class GestureStartingEventArgs : GestureEventArgs
	{
	}

	public class GestureCompletedEventArgs : GestureEventArgs
	{
	}

	public class PanGestureEventArgs : GestureEventArgs
	{
	}

	public class ZoomGestureEventArgs : GestureEventArgs
	{
	}

	public class RotateGestureEventArgs : GestureEventArgs
	{
	}

	public class PressAndTapGestureEventArgs : GestureEventArgs
	{
	}

	public class TwoFingerTapGestureEventArgs : GestureEventArgs
	{
	}

	public class PressAndHoldGestureEventArgs : GestureEventArgs
	{
	}
}
