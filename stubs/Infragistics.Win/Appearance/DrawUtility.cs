// Stand-in for Infragistics.Win.DrawUtility (vendor framework, not shipped here): the GDI+ helpers the
// tree uses to measure text, size borders, get a graphics to measure with and read the screen's DPI.
// (Drawing itself is done by UIElementDrawParams.)
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static class DrawUtility
	{
		#region ScreenDpi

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
		/// Nothing is cached in this stub. Each call creates a new Graphics, from the control when
		/// its handle is live and otherwise from the shared 1×1 bitmap, and ReleaseCachedGraphics
		/// disposes it. The library instead hands out a Graphics it keeps cached.
		/// </summary>
		public static Graphics GetCachedGraphics( Control control )
		{
			if ( control != null && control.IsHandleCreated && !control.IsDisposed )
				return control.CreateGraphics( );

			return Graphics.FromImage( DrawUtility.MeasureBitmap );
		}

		public static void ReleaseCachedGraphics( Graphics g )
		{
			if ( g != null )
				g.Dispose( );
		}

		#endregion GetCachedGraphics / ReleaseCachedGraphics

		#region GetGdiDrawStringFlags

		public static GdiDrawStringFlags GetGdiDrawStringFlags( Control control )
		{
			GdiDrawStringFlags flags = GdiDrawStringFlags.NoPrefix | GdiDrawStringFlags.ClipAtEndOfString;
			if ( control != null && control.RightToLeft == RightToLeft.Yes )
				flags |= GdiDrawStringFlags.RightAlign;
			return flags;
		}

		#endregion GetGdiDrawStringFlags

		#region MeasureString

		// As GDI+ does for its default format, a measured string has a sixth of an em added at each end, so
		// that glyphs which overhang their advance fit; UIElementDrawParams.DrawString starts the text after it.
		public static SizeF MeasureString( Graphics g, string text, Font font, GdiDrawStringFlags flags )
		{
			using ( StringFormat format = DrawUtility.CreateStringFormat( flags ) )
			{
				format.FormatFlags |= StringFormatFlags.NoWrap;
				SizeF size = g.MeasureString( text ?? string.Empty, font, PointF.Empty, format );
				return new SizeF( size.Width + 2 * DrawUtility.GetStringPadding( g, font ), size.Height );
			}
		}

		public static SizeF MeasureString( Graphics g, string text, Font font, int width, GdiDrawStringFlags flags )
		{
			float padding = 2 * DrawUtility.GetStringPadding( g, font );
			using ( StringFormat format = DrawUtility.CreateStringFormat( flags ) )
			{
				SizeF size = g.MeasureString( text ?? string.Empty, font, new SizeF( Math.Max( 1, width - padding ), float.MaxValue ), format );
				return new SizeF( size.Width + padding, size.Height );
			}
		}

		internal static float GetStringPadding( Graphics g, Font font )
		{
			return font.SizeInPoints * g.DpiX / 72f / 6f;
		}

		#endregion MeasureString

		#region CalculateBorderWidths

		public static UIElementBorderWidths CalculateBorderWidths( UIElementBorderStyle borderStyle )
		{
			return DrawUtility.CalculateBorderWidths( borderStyle, Border3DSide.All );
		}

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
