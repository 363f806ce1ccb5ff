// Stand-in for the enums of Infragistics.Win.Layout (vendor framework, not shipped here) that the
// column and cell code uses for resizing.
using System;

namespace Infragistics.Win.Layout
{
	public enum GridBagLayoutAllowSpanSizing
	{
		ResizingDisabled,
		AllowSpanResizing,
	}

	public enum LayoutItemResizeDirection
	{
		LeftRight,
		UpDown,
		TwoDirectional,
	}

	public enum LayoutSizing
	{
		None,
		Horizontal,
		Vertical,
		Both,
	}
}
