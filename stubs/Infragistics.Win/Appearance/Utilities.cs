// Stand-in for Infragistics.Win.Utilities, Infragistics.Win.WindowsVistaColorTable and
// Infragistics.Win.GlyphInfoBase (vendor framework, not shipped here): a timer factory, the Windows Vista
// explorer colours of hot-tracked and selected tree nodes, and the default check box glyph size.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Static helpers.
	/// </summary>
	public static class Utilities
	{
		#region CreateTimer

		/// <summary>
		/// Creates a (stopped) Windows Forms timer, which ticks on the UI thread.
		/// </summary>
		public static Timer CreateTimer( )
		{
			return new Timer( );
		}

		#endregion CreateTimer
	}

	/// <summary>
	/// The colours that Windows Vista's explorer tree gives hot-tracked and selected nodes.
	/// </summary>
	public class WindowsVistaColorTable
	{
		#region Colors

		/// <summary>The colour table.</summary>
		public static WindowsVistaColorTable Colors
		{
			get { return WindowsVistaColorTable.colors; }
		}

		#endregion Colors

		#region Hot tracked

		/// <summary>Top of the back gradient of a hot-tracked node.</summary>
		public Color TreeNodeHotTrackBackColorLight { get { return Color.FromArgb( 250, 251, 253 ); } }

		/// <summary>Bottom of the back gradient of a hot-tracked node.</summary>
		public Color TreeNodeHotTrackBackColorDark { get { return Color.FromArgb( 235, 243, 253 ); } }

		/// <summary>Outer border of a hot-tracked node.</summary>
		public Color TreeNodeHotTrackBorderColorOuter { get { return Color.FromArgb( 184, 214, 251 ); } }

		/// <summary>Inner border of a hot-tracked node.</summary>
		public Color TreeNodeHotTrackBorderColorInner { get { return Color.FromArgb( 252, 253, 254 ); } }

		#endregion Hot tracked

		#region Selected

		/// <summary>Top of the back gradient of a selected node.</summary>
		public Color TreeNodeSelectedBackColorLight { get { return Color.FromArgb( 241, 247, 254 ); } }

		/// <summary>Bottom of the back gradient of a selected node.</summary>
		public Color TreeNodeSelectedBackColorDark { get { return Color.FromArgb( 207, 228, 254 ); } }

		/// <summary>Outer border of a selected node.</summary>
		public Color TreeNodeSelectedBorderColorOuter { get { return Color.FromArgb( 132, 172, 221 ); } }

		/// <summary>Inner border of a selected node.</summary>
		public Color TreeNodeSelectedBorderColorInner { get { return Color.FromArgb( 242, 248, 255 ); } }

		#endregion Selected

		#region Hot tracked and selected

		/// <summary>Top of the back gradient of a hot-tracked selected node.</summary>
		public Color TreeNodeHotTrackSelectedBackColorLight { get { return Color.FromArgb( 220, 235, 252 ); } }

		/// <summary>Bottom of the back gradient of a hot-tracked selected node.</summary>
		public Color TreeNodeHotTrackSelectedBackColorDark { get { return Color.FromArgb( 193, 219, 252 ); } }

		/// <summary>Outer border of a hot-tracked selected node.</summary>
		public Color TreeNodeHotTrackSelectedBorderColorOuter { get { return Color.FromArgb( 125, 162, 206 ); } }

		/// <summary>Inner border of a hot-tracked selected node.</summary>
		public Color TreeNodeHotTrackSelectedBorderColorInner { get { return Color.FromArgb( 235, 244, 253 ); } }

		#endregion Hot tracked and selected

		#region Private Variables

		private static readonly WindowsVistaColorTable colors = new WindowsVistaColorTable( );

		#endregion Private Variables
	}

	/// <summary>
	/// Base of the check box and option button glyph infos.
	/// </summary>
	public abstract class GlyphInfoBase
	{
		#region DefaultGlyphSize

		/// <summary>
		/// The size of a check box or option button glyph at 100 % (13 x 13 pixels, as Windows draws them),
		/// scaled to the screen's DPI.
		/// </summary>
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
