// Stand-in for Infragistics.Win.Touch.IGestureConsumer and ITouchProvider (vendor framework, not shipped
// here). There is no touch device and no gesture manager: a caller (a test or a driver) makes these calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.Touch
{
	public interface IGestureConsumer
	{
		bool GesturesEnabled { get; }

		int ConvertItemsToScrollUnits( UIElement containerElement, Orientation orientation, int items );

		int ConvertPixelsToScrollUnits( UIElement containerElement, Orientation orientation, int pixels );

		GestureInfo GetGestureInfo( Point clientPos );

		SupportedPanningActions GetSupportedPanningActions( UIElement containerElement, Point clientPos );

		bool PerformDefaultAction( GestureEventArgs eventArgs );

		void RaiseEvent( GestureEventIds eventId, EventArgs eventArgs );

		bool StartDragSelection( UIElement containerElement, Keys modifierKeys, out IEnumerable<ISelectableItem> initialSelection, out Type selectableItemType );

		void StartGesture( Gesture gesture );

		bool SupportsPressAndHold( Point clientPos );
	}

	public interface ITouchProvider
	{
	}
}
