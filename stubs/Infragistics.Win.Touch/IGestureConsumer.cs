// Stand-in for Infragistics.Win.Touch.IGestureConsumer and ITouchProvider (vendor framework, not shipped
// here). There is no touch device and no gesture manager: a caller (a test or a driver) makes these calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// A control that takes part in touch gestures: the gesture manager asks it what a gesture may do
	/// and lets it raise the gesture events.
	/// </summary>
	public interface IGestureConsumer
	{
		/// <summary>Whether the control responds to gestures now.</summary>
		bool GesturesEnabled { get; }

		/// <summary>Converts a number of items into scroll units of the given orientation.</summary>
		int ConvertItemsToScrollUnits( UIElement containerElement, Orientation orientation, int items );

		/// <summary>Converts a distance in pixels into scroll units of the given orientation.</summary>
		int ConvertPixelsToScrollUnits( UIElement containerElement, Orientation orientation, int pixels );

		/// <summary>Returns the gestures and scroll bars that apply at a point in client coordinates.</summary>
		GestureInfo GetGestureInfo( Point clientPos );

		/// <summary>Returns the panning that the container element supports at a point.</summary>
		SupportedPanningActions GetSupportedPanningActions( UIElement containerElement, Point clientPos );

		/// <summary>Performs the control's default action for a gesture; returns true if it did.</summary>
		bool PerformDefaultAction( GestureEventArgs eventArgs );

		/// <summary>Raises the gesture event with the given id.</summary>
		void RaiseEvent( GestureEventIds eventId, EventArgs eventArgs );

		/// <summary>Starts a drag selection; returns the selection to start from and the type of the items.</summary>
		bool StartDragSelection( UIElement containerElement, Keys modifierKeys, out IEnumerable<ISelectableItem> initialSelection, out Type selectableItemType );

		/// <summary>Tells the control that a gesture starts.</summary>
		void StartGesture( Gesture gesture );

		/// <summary>Whether a press and hold at a point is supported.</summary>
		bool SupportsPressAndHold( Point clientPos );
	}

	/// <summary>
	/// A source of touch input that a control registers with.
	/// </summary>
	public interface ITouchProvider
	{
	}
}
