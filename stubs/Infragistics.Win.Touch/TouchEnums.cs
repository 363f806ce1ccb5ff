// Stand-in for the enums of Infragistics.Win.Touch (vendor framework, not shipped here): the gesture
// event ids, gesture modes and panning actions that UltraTree's IGestureConsumer members use.
using System;

namespace Infragistics.Win.Touch
{
	public enum GestureEventIds
	{
		GestureQueryStatus,
		GestureStarting,
		GestureCompleted,
		PanGesture,
		ZoomGesture,
		RotateGesture,
		PressAndTapGesture,
		TwoFingerTapGesture,
		PressAndHoldGesture,
	}

	[Flags]
	public enum GestureModes
	{
		None = 0,
		Panning = 1,
		Zoom = 2,
		Rotate = 4,
		TwoFingerTap = 8,
		PressAndTap = 16,
	}

	[Flags]
	public enum SupportedPanningActions
	{
		None = 0,
		HorizontalPan = 1,
		VerticalPan = 2,
		Inertia = 4,
	}
}
