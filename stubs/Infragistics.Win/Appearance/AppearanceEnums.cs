// Stand-in for the enums of Infragistics.Win (vendor framework, not shipped here) that the tree uses
// outside the UI element types: appearance flags and ids, alignment, gradients, keys, glyphs, text flags.
using System;

namespace Infragistics.Win
{
	/// <summary>
	/// A boolean that can also be left at its default.
	/// </summary>
	public enum DefaultableBoolean
	{
		/// <summary>Not set: the default applies.</summary>
		Default = 0,
		/// <summary>True.</summary>
		True = 1,
		/// <summary>False.</summary>
		False = 2
	}

	/// <summary>
	/// The properties of an <see cref="AppearanceData"/>, as flags (requested or set).
	/// </summary>
	[Flags]
	public enum AppearancePropFlags
	{
		/// <summary>No property.</summary>
		None = 0,
		/// <summary>BackColor.</summary>
		BackColor = 0x1,
		/// <summary>BackColor2.</summary>
		BackColor2 = 0x2,
		/// <summary>BackGradientStyle.</summary>
		BackGradientStyle = 0x4,
		/// <summary>BorderColor.</summary>
		BorderColor = 0x8,
		/// <summary>BorderColor2.</summary>
		BorderColor2 = 0x10,
		/// <summary>ForeColor.</summary>
		ForeColor = 0x20,
		/// <summary>Image.</summary>
		Image = 0x40,
		/// <summary>ImageBackground.</summary>
		ImageBackground = 0x80,
		/// <summary>TextHAlign.</summary>
		TextHAlign = 0x100,
		/// <summary>TextVAlign.</summary>
		TextVAlign = 0x200,
		/// <summary>FontData.Bold.</summary>
		FontBold = 0x400,
		/// <summary>FontData.Italic.</summary>
		FontItalic = 0x800,
		/// <summary>FontData.Underline.</summary>
		FontUnderline = 0x1000,
		/// <summary>FontData.Strikeout.</summary>
		FontStrikeout = 0x2000,
		/// <summary>FontData.Name.</summary>
		FontName = 0x4000,
		/// <summary>FontData.SizeInPoints.</summary>
		FontSize = 0x8000,
		/// <summary>Every font property.</summary>
		FontData = FontBold | FontItalic | FontUnderline | FontStrikeout | FontName | FontSize,
		/// <summary>Every property.</summary>
		AllRender = 0xFFFF
	}

	/// <summary>
	/// Ids of the appearance objects' properties, passed in their change notifications.
	/// </summary>
	public enum AppearancePropIds
	{
		/// <summary>BackColor.</summary>
		BackColor,
		/// <summary>BackColor2.</summary>
		BackColor2,
		/// <summary>BackGradientStyle.</summary>
		BackGradientStyle,
		/// <summary>BorderColor.</summary>
		BorderColor,
		/// <summary>BorderColor2.</summary>
		BorderColor2,
		/// <summary>ForeColor.</summary>
		ForeColor,
		/// <summary>Image.</summary>
		Image,
		/// <summary>ImageBackground.</summary>
		ImageBackground,
		/// <summary>TextHAlign.</summary>
		TextHAlign,
		/// <summary>TextVAlign.</summary>
		TextVAlign,
		/// <summary>A property of the FontData.</summary>
		FontData,
		/// <summary>The appearance of a holder, or one in a collection.</summary>
		Appearance,
		/// <summary>The contents of an images collection.</summary>
		Images
	}

	/// <summary>
	/// Horizontal alignment.
	/// </summary>
	public enum HAlign
	{
		/// <summary>Not set.</summary>
		Default,
		/// <summary>Left.</summary>
		Left,
		/// <summary>Center.</summary>
		Center,
		/// <summary>Right.</summary>
		Right
	}

	/// <summary>
	/// Vertical alignment.
	/// </summary>
	public enum VAlign
	{
		/// <summary>Not set.</summary>
		Default,
		/// <summary>Top.</summary>
		Top,
		/// <summary>Middle.</summary>
		Middle,
		/// <summary>Bottom.</summary>
		Bottom
	}

	/// <summary>
	/// How a back colour blends into BackColor2.
	/// </summary>
	public enum GradientStyle
	{
		/// <summary>Not set.</summary>
		Default,
		/// <summary>No gradient: BackColor only.</summary>
		None,
		/// <summary>BackColor at the top to BackColor2 at the bottom.</summary>
		Vertical,
		/// <summary>BackColor at the left to BackColor2 at the right.</summary>
		Horizontal,
		/// <summary>Top left to bottom right.</summary>
		ForwardDiagonal,
		/// <summary>Top right to bottom left.</summary>
		BackwardDiagonal
	}

	/// <summary>
	/// How colours are rendered (on screen or when printing).
	/// </summary>
	public enum ColorRenderMode
	{
		/// <summary>The colours as they are.</summary>
		ActiveColorScheme,
		/// <summary>Shades of gray.</summary>
		Grayscale,
		/// <summary>Black and white.</summary>
		Monochrome
	}

	/// <summary>
	/// Options for measuring and drawing text (see <see cref="DrawUtility"/>).
	/// </summary>
	[Flags]
	public enum GdiDrawStringFlags
	{
		/// <summary>No option.</summary>
		None = 0,
		/// <summary>Text that does not fit ends with an ellipsis.</summary>
		ClipAtEndOfString = 0x1,
		/// <summary>Right to left text, aligned to the right.</summary>
		RightAlign = 0x2,
		/// <summary>An ampersand is drawn as is, not as a mnemonic prefix.</summary>
		NoPrefix = 0x4
	}

	/// <summary>
	/// The check box and option button glyphs.
	/// </summary>
	public enum GlyphType
	{
		/// <summary>Unchecked check box.</summary>
		CheckBoxUnChecked,
		/// <summary>Checked check box.</summary>
		CheckBoxChecked,
		/// <summary>Indeterminate check box.</summary>
		CheckBoxIndeterminate,
		/// <summary>Option button off.</summary>
		OptionOff,
		/// <summary>Option button on.</summary>
		OptionOn
	}

	/// <summary>
	/// The kind of a keyboard message.
	/// </summary>
	[Flags]
	public enum KeyMessageType
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Key down.</summary>
		KeyDown = 0x1,
		/// <summary>Key press.</summary>
		KeyPress = 0x2,
		/// <summary>Key up.</summary>
		KeyUp = 0x4
	}

	/// <summary>
	/// The modifier keys that a key action mapping requires or disallows.
	/// </summary>
	[Flags]
	public enum SpecialKeys
	{
		/// <summary>No modifier key.</summary>
		None = 0,
		/// <summary>Alt.</summary>
		Alt = 0x1,
		/// <summary>Ctrl.</summary>
		Ctrl = 0x2,
		/// <summary>Shift.</summary>
		Shift = 0x4,
		/// <summary>Alt and Ctrl.</summary>
		AltCtrl = Alt | Ctrl,
		/// <summary>Alt and Shift.</summary>
		AltShift = Alt | Shift,
		/// <summary>Ctrl and Shift.</summary>
		CtrlShift = Ctrl | Shift,
		/// <summary>Alt, Ctrl and Shift.</summary>
		All = Alt | Ctrl | Shift
	}
}
