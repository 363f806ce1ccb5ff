// Stand-in for the small types of Infragistics.Win's UI element layer (vendor framework, not shipped here):
// border style and widths, adjustment range, alpha blend mode, and the control interfaces UltraTree lists
// (their members are not used by the tree, so they declare none).
using System;

namespace Infragistics.Win
{
	/// <summary>The style of an element's border.</summary>
	public enum UIElementBorderStyle
	{
		/// <summary>The element's default (none for a plain element).</summary>
		Default,
		/// <summary>No border.</summary>
		None,
		/// <summary>A dotted line.</summary>
		Dotted,
		/// <summary>A dashed line.</summary>
		Dashed,
		/// <summary>A solid line.</summary>
		Solid,
		/// <summary>Sunken 3D.</summary>
		Inset,
		/// <summary>Raised 3D.</summary>
		Raised,
		/// <summary>One-pixel sunken.</summary>
		InsetSoft,
		/// <summary>One-pixel raised.</summary>
		RaisedSoft,
		/// <summary>Etched.</summary>
		Etched
	}

	/// <summary>The widths in pixels of the four sides of a border.</summary>
	public struct UIElementBorderWidths
	{
		/// <summary>Creates the widths.</summary>
		public UIElementBorderWidths( int left, int top, int right, int bottom )
		{
			this.Left = left;
			this.Top = top;
			this.Right = right;
			this.Bottom = bottom;
		}

		/// <summary>Side widths.</summary>
		public int Left, Top, Right, Bottom;
	}

	/// <summary>How far (pixels) each edge of an <see cref="AdjustableUIElement"/> may be dragged.</summary>
	public struct UIElementAdjustmentRangeParams
	{
		/// <summary>Largest moves left, right, up and down.</summary>
		public int maxDeltaLeft, maxDeltaRight, maxDeltaUp, maxDeltaDown;
	}

	/// <summary>How elements blend translucent colours.</summary>
	public enum AlphaBlendMode
	{
		/// <summary>Standard GDI+ blending.</summary>
		Standard
	}

	/// <summary>A control that manages the selection of its items.</summary>
	public interface ISelectionManager
	{
	}

	/// <summary>A control that scrolls its content.</summary>
	public interface IScrollableControl
	{
	}

	/// <summary>A control that hosts a text box for editing.</summary>
	public interface ISilentTextBoxOwner
	{
	}

	/// <summary>A control that provides an image list to its items.</summary>
	public interface IImageListProvider
	{
	}

	/// <summary>A control that validators can work with.</summary>
	public interface IValidatorClient
	{
		/// <summary>True when the control supports a validator.</summary>
		bool IsValidatorSupported { get; }
	}
}
