// Stand-in for the layout interfaces of Infragistics.Win.Layout (vendor framework, not shipped here):
// an item that a GridBagLayoutManager places, the container it places items into, and the resizing
// calls that an adjustable element forwards to its item.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// An item that a layout manager places.
	/// </summary>
	public interface ILayoutItem
	{
		/// <summary>Whether the item takes part in the layout.</summary>
		bool IsVisible { get; }

		/// <summary>The size the item wants.</summary>
		Size PreferredSize { get; }
	}

	/// <summary>
	/// Where a layout manager places its items.
	/// </summary>
	public interface ILayoutContainer
	{
		/// <summary>The area to lay the items out in.</summary>
		Rectangle GetBounds( object containerContext );

		/// <summary>Places an item at the rectangle the layout gave it.</summary>
		void PositionItem( ILayoutItem item, Rectangle itemRect, object containerContext );
	}

	/// <summary>
	/// A layout item that the user resizes by dragging an element's edge.
	/// </summary>
	public interface IAdjustableLayoutItem
	{
		/// <summary>Whether a drag from the mouse-down may start an adjustment.</summary>
		bool CanStartAdjustment( MouseEventArgs e, bool allowSpanResize, Orientation direction, UIElement element );

		/// <summary>The drag moved horizontally by newDeltaX pixels from its start.</summary>
		void OnNewDeltaX( int newDeltaX, UIElement element );

		/// <summary>The drag moved vertically by newDeltaY pixels from its start.</summary>
		void OnNewDeltaY( int newDeltaY, UIElement element );

		/// <summary>The cursor to show over the adjustable area at a point.</summary>
		Cursor GetAdjustableCursor( Point point, bool allowSpanResize, LayoutItemResizeDirection resizeDirection );

		/// <summary>The adjustment was aborted.</summary>
		void OnElementAdjustmentAborted( );

		/// <summary>The range within which the drag may move.</summary>
		void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range, UIElement element, LayoutItemResizeDirection resizeDirection );

		/// <summary>Whether a left-right adjustment may start at a point.</summary>
		bool SupportsLeftRightAdjustmentsFromPoint( Point point, bool allowSpanResize );

		/// <summary>Whether an up-down adjustment may start at a point.</summary>
		bool SupportsUpDownAdjustmentsFromPoint( Point point, bool allowSpanResize );

		/// <summary>The drag ended: applies the total movement.</summary>
		void ApplyAdjustment( Point delta, UIElement element );
	}
}
