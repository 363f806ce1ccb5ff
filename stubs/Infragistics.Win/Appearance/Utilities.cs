// Stand-in for Infragistics.Win.Utilities, Infragistics.Win.WindowsVistaColorTable and
// Infragistics.Win.GlyphInfoBase (vendor framework, not shipped here): a timer factory, the Windows Vista
// explorer colours of hot-tracked and selected tree nodes, and the default check box glyph size.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static class Utilities
	{
		#region CreateTimer

		public static Timer CreateTimer( )
		{
			return new Timer( );
		}

		#endregion CreateTimer
	}

	public class WindowsVistaColorTable
	{
		#region Colors

		public static WindowsVistaColorTable Colors
		{
			get { return WindowsVistaColorTable.colors; }
		}

		#endregion Colors

		#region Hot tracked

		public Color TreeNodeHotTrackBackColorLight { get { return Color.FromArgb( 250, 251, 253 ); } }

		public Color TreeNodeHotTrackBackColorDark { get { return Color.FromArgb( 235, 243, 253 ); } }

		public Color TreeNodeHotTrackBorderColorOuter { get { return Color.FromArgb( 184, 214, 251 ); } }

		public Color TreeNodeHotTrackBorderColorInner { get { return Color.FromArgb( 252, 253, 254 ); } }

		#endregion Hot tracked

		#region Selected

		public Color TreeNodeSelectedBackColorLight { get { return Color.FromArgb( 241, 247, 254 ); } }

		public Color TreeNodeSelectedBackColorDark { get { return Color.FromArgb( 207, 228, 254 ); } }

		public Color TreeNodeSelectedBorderColorOuter { get { return Color.FromArgb( 132, 172, 221 ); } }

		public Color TreeNodeSelectedBorderColorInner { get { return Color.FromArgb( 242, 248, 255 ); } }

		#endregion Selected

		#region Hot tracked and selected

		public Color TreeNodeHotTrackSelectedBackColorLight { get { return Color.FromArgb( 220, 235, 252 ); } }

		public Color TreeNodeHotTrackSelectedBackColorDark { get { return Color.FromArgb( 193, 219, 252 ); } }

		public Color TreeNodeHotTrackSelectedBorderColorOuter { get { return Color.FromArgb( 125, 162, 206 ); } }

		public Color TreeNodeHotTrackSelectedBorderColorInner { get { return Color.FromArgb( 235, 244, 253 ); } }

		#endregion Hot tracked and selected

		#region Private Variables

		private static readonly WindowsVistaColorTable colors = new WindowsVistaColorTable( );

		#endregion Private Variables
	}

	public abstract class GlyphInfoBase
	{
		#region DefaultGlyphSize

		public static Size DefaultGlyphSize
		{
			get
			{
				SizeF dpi = DrawUtility.ScreenDpi;
				return new Size( (int)Math.Round( 13 * dpi.Width / 96f ), (int)Math.Round( 13 * dpi.Height / 96f ) );
			}
		}

		#endregion DefaultGlyphSize
	}
}
