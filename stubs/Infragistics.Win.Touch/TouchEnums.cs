// Stand-in for the enums of Infragistics.Win.Touch (vendor framework, not shipped here): the gesture
// event ids, gesture modes and panning actions that UltraTree's IGestureConsumer members use.
using System;

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// Identifies a gesture event that a gesture consumer raises.
	/// </summary>
	public enum GestureEventIds
	{
		/// <summary>Asks which gestures apply.</summary>
		GestureQueryStatus,
		/// <summary>A gesture is about to start.</summary>
		GestureStarting,
		/// <summary>A gesture has ended.</summary>
		GestureCompleted,
		/// <summary>A pan.</summary>
		PanGesture,
		/// <summary>A zoom.</summary>
		ZoomGesture,
		/// <summary>A rotation.</summary>
		RotateGesture,
		/// <summary>A press and tap.</summary>
		PressAndTapGesture,
		/// <summary>A two finger tap.</summary>
		TwoFingerTapGesture,
		/// <summary>A press and hold.</summary>
		PressAndHoldGesture,
	}

	/// <summary>
	/// The gestures that an area of a control accepts.
	/// </summary>
	[Flags]
	public enum GestureModes
	{
		/// <summary>No gesture.</summary>
		None = 0,
		/// <summary>Panning.</summary>
		Panning = 1,
		/// <summary>Zooming.</summary>
		Zoom = 2,
		/// <summary>Rotating.</summary>
		Rotate = 4,
		/// <summary>Two finger tap.</summary>
		TwoFingerTap = 8,
		/// <summary>Press and tap.</summary>
		PressAndTap = 16,
	}

	/// <summary>
	/// The panning that an area of a control supports.
	/// </summary>
	[Flags]
	public enum SupportedPanningActions
	{
		/// <summary>No panning.</summary>
		None = 0,
		/// <summary>Horizontal panning.</summary>
		HorizontalPan = 1,
		/// <summary>Vertical panning.</summary>
		VerticalPan = 2,
		/// <summary>Panning goes on with inertia after the finger is lifted.</summary>
		Inertia = 4,
	}
}
