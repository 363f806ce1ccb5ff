// Stand-in for the layout interfaces of Infragistics.Win.Layout (vendor framework, not shipped here):
// an item that a GridBagLayoutManager places, the container it places items into, and the resizing
// calls that an adjustable element forwards to its item.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Layout
{
	public interface ILayoutItem
	{
		bool IsVisible { get; }

		Size PreferredSize { get; }
	}

	public interface ILayoutContainer
	{
		Rectangle GetBounds( object containerContext );

		void PositionItem( ILayoutItem item, Rectangle itemRect, object containerContext );
	}

	public interface IAdjustableLayoutItem
	{
		bool CanStartAdjustment( MouseEventArgs e, bool allowSpanResize, Orientation direction, UIElement element );

		void OnNewDeltaX( int newDeltaX, UIElement element );

		void OnNewDeltaY( int newDeltaY, UIElement element );

		Cursor GetAdjustableCursor( Point point, bool allowSpanResize, LayoutItemResizeDirection resizeDirection );

		void OnElementAdjustmentAborted( );

		void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range, UIElement element, LayoutItemResizeDirection resizeDirection );

		bool SupportsLeftRightAdjustmentsFromPoint( Point point, bool allowSpanResize );

		bool SupportsUpDownAdjustmentsFromPoint( Point point, bool allowSpanResize );

		void ApplyAdjustment( Point delta, UIElement element );
	}
}
