// Stand-in for Infragistics.Win.DrawUtility (vendor framework, not shipped here): the GDI+ helpers the
// tree uses to measure text, size borders, get a graphics to measure with and read the screen's DPI.
// (Drawing itself is done by UIElementDrawParams.)
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Drawing helpers: text measuring, border widths, measuring graphics, screen DPI.
	/// </summary>
	public static class DrawUtility
	{
		#region ScreenDpi

		/// <summary>
		/// The screen's logical DPI (96 x 96 at 100 %), read once from a screen graphics.
		/// </summary>
		public static SizeF ScreenDpi
		{
			get
			{
				if ( DrawUtility.screenDpi.IsEmpty )
				{
					try
					{
						using ( Graphics g = Graphics.FromHwnd( IntPtr.Zero ) )
							DrawUtility.screenDpi = new SizeF( g.DpiX, g.DpiY );
					}
					catch ( Exception )
					{
						// No screen (no display): measure against an in-memory bitmap instead.
						using ( Graphics g = Graphics.FromImage( DrawUtility.MeasureBitmap ) )
							DrawUtility.screenDpi = new SizeF( g.DpiX, g.DpiY );
					}
				}
				return DrawUtility.screenDpi;
			}
		}

		#endregion ScreenDpi

		#region GetCachedGraphics / ReleaseCachedGraphics

		/// <summary>
		/// Returns a graphics to measure with: the control's when its handle exists, else one on an in-memory
		/// bitmap. Give it back with <see cref="ReleaseCachedGraphics"/>.
		/// </summary>
		public static Graphics GetCachedGraphics( Control control )
		{
			if ( control != null && control.IsHandleCreated && !control.IsDisposed )
				return control.CreateGraphics( );

			return Graphics.FromImage( DrawUtility.MeasureBitmap );
		}

		/// <summary>
		/// Releases a graphics returned by <see cref="GetCachedGraphics"/>.
		/// </summary>
		public static void ReleaseCachedGraphics( Graphics g )
		{
			if ( g != null )
				g.Dispose( );
		}

		#endregion GetCachedGraphics / ReleaseCachedGraphics

		#region GetGdiDrawStringFlags

		/// <summary>
		/// The text flags for the control: no mnemonic prefixes, an ellipsis where text is cut, and right-aligned
		/// right-to-left text when the control is right to left.
		/// </summary>
		public static GdiDrawStringFlags GetGdiDrawStringFlags( Control control )
		{
			GdiDrawStringFlags flags = GdiDrawStringFlags.NoPrefix | GdiDrawStringFlags.ClipAtEndOfString;
			if ( control != null && control.RightToLeft == RightToLeft.Yes )
				flags |= GdiDrawStringFlags.RightAlign;
			return flags;
		}

		#endregion GetGdiDrawStringFlags

		#region MeasureString

		/// <summary>
		/// The size of the text on one line per line break, in the font.
		/// </summary>
		public static SizeF MeasureString( Graphics g, string text, Font font, GdiDrawStringFlags flags )
		{
			using ( StringFormat format = DrawUtility.CreateStringFormat( flags ) )
			{
				format.FormatFlags |= StringFormatFlags.NoWrap;
				return g.MeasureString( text ?? string.Empty, font, PointF.Empty, format );
			}
		}

		/// <summary>
		/// The size of the text wrapped at the width, in the font.
		/// </summary>
		public static SizeF MeasureString( Graphics g, string text, Font font, int width, GdiDrawStringFlags flags )
		{
			using ( StringFormat format = DrawUtility.CreateStringFormat( flags ) )
				return g.MeasureString( text ?? string.Empty, font, new SizeF( width, float.MaxValue ), format );
		}

		#endregion MeasureString

		#region CalculateBorderWidths

		/// <summary>
		/// The width of each side of a border of the style, on all four sides.
		/// </summary>
		public static UIElementBorderWidths CalculateBorderWidths( UIElementBorderStyle borderStyle )
		{
			return DrawUtility.CalculateBorderWidths( borderStyle, Border3DSide.All );
		}

		/// <summary>
		/// The width of each side of a border of the style on the given sides (0 on the others).
		/// </summary>
		public static UIElementBorderWidths CalculateBorderWidths( UIElementBorderStyle borderStyle, Border3DSide sides )
		{
			int width = DrawUtility.GetBorderThickness( borderStyle );
			return new UIElementBorderWidths(
				( sides & Border3DSide.Left ) != 0 ? width : 0,
				( sides & Border3DSide.Top ) != 0 ? width : 0,
				( sides & Border3DSide.Right ) != 0 ? width : 0,
				( sides & Border3DSide.Bottom ) != 0 ? width : 0 );
		}

		#endregion CalculateBorderWidths

		#region Helpers

		private static int GetBorderThickness( UIElementBorderStyle borderStyle )
		{
			switch ( borderStyle )
			{
				case UIElementBorderStyle.Default:
				case UIElementBorderStyle.None:
					return 0;
				case UIElementBorderStyle.Inset:
				case UIElementBorderStyle.Raised:
				case UIElementBorderStyle.Etched:
					return 2;
				default:
					return 1;
			}
		}

		private static StringFormat CreateStringFormat( GdiDrawStringFlags flags )
		{
			StringFormat format = new StringFormat( );
			format.HotkeyPrefix = ( flags & GdiDrawStringFlags.NoPrefix ) != 0 ? HotkeyPrefix.None : HotkeyPrefix.Show;
			format.Trimming = ( flags & GdiDrawStringFlags.ClipAtEndOfString ) != 0 ? StringTrimming.EllipsisCharacter : StringTrimming.Character;
			if ( ( flags & GdiDrawStringFlags.RightAlign ) != 0 )
				format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
			return format;
		}

		private static Bitmap MeasureBitmap
		{
			get
			{
				if ( DrawUtility.measureBitmap == null )
					DrawUtility.measureBitmap = new Bitmap( 1, 1 );
				return DrawUtility.measureBitmap;
			}
		}

		#endregion Helpers

		#region Private Variables

		private static SizeF screenDpi;
		private static Bitmap measureBitmap;

		#endregion Private Variables
	}
}
