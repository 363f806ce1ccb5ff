// Stand-in for the small types of Infragistics.Win's UI element layer (vendor framework, not shipped here):
// border style and widths, adjustment range, alpha blend mode, and the control interfaces UltraTree lists
// (their members are not used by the tree, so they declare none).
using System;

namespace Infragistics.Win
{
	public enum UIElementBorderStyle
	{
		Default,
		None,
		Dotted,
		Dashed,
		Solid,
		Inset,
		Raised,
		InsetSoft,
		RaisedSoft,
		Etched
	}

	public struct UIElementBorderWidths
	{
		public UIElementBorderWidths( int left, int top, int right, int bottom )
		{
			this.Left = left;
			this.Top = top;
			this.Right = right;
			this.Bottom = bottom;
		}

		public int Left, Top, Right, Bottom;
	}

	public struct UIElementAdjustmentRangeParams
	{
		public int maxDeltaLeft, maxDeltaRight, maxDeltaUp, maxDeltaDown;
	}

	public enum AlphaBlendMode
	{
		Standard
	}

	public interface ISelectionManager
	{
	}

	public interface IScrollableControl
	{
	}

	public interface ISilentTextBoxOwner
	{
	}

	public interface IImageListProvider
	{
	}

	public interface IValidatorClient
	{
		bool IsValidatorSupported { get; }
	}
}
