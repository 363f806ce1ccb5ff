// Stand-in for the enums of Infragistics.Win.Layout (vendor framework, not shipped here) that the
// column and cell code uses for resizing.
using System;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// Whether the user may change how many cells a layout item spans.
	/// </summary>
	public enum GridBagLayoutAllowSpanSizing
	{
		/// <summary>Span resizing is not allowed.</summary>
		ResizingDisabled,
		/// <summary>Span resizing is allowed.</summary>
		AllowSpanResizing,
	}

	/// <summary>
	/// The directions in which a layout item is being resized.
	/// </summary>
	public enum LayoutItemResizeDirection
	{
		/// <summary>Width only.</summary>
		LeftRight,
		/// <summary>Height only.</summary>
		UpDown,
		/// <summary>Width and height.</summary>
		TwoDirectional,
	}

	/// <summary>
	/// The sizing that the user may do on a layout item.
	/// </summary>
	public enum LayoutSizing
	{
		/// <summary>No sizing.</summary>
		None,
		/// <summary>Width only.</summary>
		Horizontal,
		/// <summary>Height only.</summary>
		Vertical,
		/// <summary>Width and height.</summary>
		Both,
	}
}
