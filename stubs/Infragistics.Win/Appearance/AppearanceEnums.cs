// Stand-in for the enums of Infragistics.Win (vendor framework, not shipped here) that the tree uses
// outside the UI element types: appearance flags and ids, alignment, gradients, keys, glyphs, text flags.
using System;

namespace Infragistics.Win
{
	public enum DefaultableBoolean
	{
		Default = 0,
		True = 1,
		False = 2
	}

	[Flags]
	public enum AppearancePropFlags
	{
		None = 0,
		BackColor = 0x1,
		BackColor2 = 0x2,
		BackGradientStyle = 0x4,
		BorderColor = 0x8,
		BorderColor2 = 0x10,
		ForeColor = 0x20,
		Image = 0x40,
		ImageBackground = 0x80,
		TextHAlign = 0x100,
		TextVAlign = 0x200,
		FontBold = 0x400,
		FontItalic = 0x800,
		FontUnderline = 0x1000,
		FontStrikeout = 0x2000,
		FontName = 0x4000,
		FontSize = 0x8000,
		FontData = FontBold | FontItalic | FontUnderline | FontStrikeout | FontName | FontSize,
		AllRender = 0xFFFF
	}

	public enum AppearancePropIds
	{
		BackColor,
		BackColor2,
		BackGradientStyle,
		BorderColor,
		BorderColor2,
		ForeColor,
		Image,
		ImageBackground,
		TextHAlign,
		TextVAlign,
		FontData,
		Appearance,
		Images
	}

	/// <summary>
	/// Unlike Infragistics.Win.HAlign, this stub has no Left member, so only Default, Center and
	/// Right can be given.
	/// </summary>
	public enum HAlign
	{
		Default,
		Center,
		Right
	}

	public enum VAlign
	{
		Default,
		Top,
		Middle,
		Bottom
	}

	public enum GradientStyle
	{
		Default,
		None,
		Vertical,
		Horizontal,
		ForwardDiagonal,
		BackwardDiagonal
	}

	public enum ColorRenderMode
	{
		ActiveColorScheme
	}

	[Flags]
	public enum GdiDrawStringFlags
	{
		ClipAtEndOfString = 0x1,
		RightAlign = 0x2,
		NoPrefix = 0x4
	}

	public enum GlyphType
	{
		CheckBoxUnChecked,
		OptionOff
	}

	[Flags]
	public enum KeyMessageType
	{
		None = 0,
		KeyDown = 0x1,
		KeyPress = 0x2,
		KeyUp = 0x4
	}

	[Flags]
	public enum SpecialKeys
	{
		None = 0,
		Alt = 0x1,
		Ctrl = 0x2,
		Shift = 0x4
	}
}
