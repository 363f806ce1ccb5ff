// Stand-in for Infragistics.Win.UIElementDrawParams (vendor framework, not shipped here): what an element's
// drawing methods draw with (graphics, resolved appearance and font) and the drawing helpers they use.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>One element's drawing: graphics, element, resolved appearance and font, and drawing helpers.</summary>
	public struct UIElementDrawParams
	{
		#region Constructor

		internal UIElementDrawParams( Graphics graphics, UIElement element, Rectangle invalidRect, AppearanceData appearanceData, Font font )
		{
			this.graphics = graphics;
			this.element = element;
			this.invalidRect = invalidRect;
			this.appearanceData = appearanceData;
			this.font = font;
		}

		#endregion Constructor

		#region Properties

		/// <summary>The graphics to draw on.</summary>
		public Graphics Graphics
		{
			get { return this.graphics; }
		}

		/// <summary>The element being drawn.</summary>
		public UIElement Element
		{
			get { return this.element; }
		}

		/// <summary>The area being repainted (client coordinates).</summary>
		public Rectangle InvalidRect
		{
			get { return this.invalidRect; }
		}

		/// <summary>The element's resolved appearance.</summary>
		public AppearanceData AppearanceData
		{
			get { return this.appearanceData; }
		}

		/// <summary>The control's font with the appearance's font settings.</summary>
		public Font Font
		{
			get { return this.font; }
		}

		/// <summary>The resolved text colour (grey when the element is disabled).</summary>
		public Color TextColor
		{
			get
			{
				if ( !this.element.Enabled )
					return SystemColors.GrayText;

				return this.appearanceData.ForeColor.IsEmpty ? SystemColors.ControlText : this.appearanceData.ForeColor;
			}
		}

		#endregion Properties

		#region DrawBackColor

		/// <summary>Fills the rectangle with the back colour (a gradient into BackColor2 when set); not when unset or transparent.</summary>
		public void DrawBackColor( Rectangle rect )
		{
			Color back = this.appearanceData.BackColor;
			if ( back.IsEmpty || back.A == 0 || rect.Width <= 0 || rect.Height <= 0 )
				return;

			Color back2 = this.appearanceData.BackColor2;
			GradientStyle gradient = this.appearanceData.BackGradientStyle;
			if ( back2.IsEmpty || gradient == GradientStyle.Default || gradient == GradientStyle.None )
			{
				using ( SolidBrush brush = new SolidBrush( back ) )
					this.graphics.FillRectangle( brush, rect );
				return;
			}

			LinearGradientMode mode = gradient == GradientStyle.Horizontal ? LinearGradientMode.Horizontal
				: gradient == GradientStyle.ForwardDiagonal ? LinearGradientMode.ForwardDiagonal
				: gradient == GradientStyle.BackwardDiagonal ? LinearGradientMode.BackwardDiagonal
				: LinearGradientMode.Vertical;
			using ( LinearGradientBrush brush = new LinearGradientBrush( rect, back, back2, mode ) )
				this.graphics.FillRectangle( brush, rect );
		}

		#endregion DrawBackColor

		#region DrawBorders

		/// <summary>Draws a border of the style on the sides of the rectangle (lines in the border colour).</summary>
		public void DrawBorders( UIElementBorderStyle borderStyle, Border3DSide sides, Rectangle rect )
		{
			if ( rect.Width <= 0 || rect.Height <= 0 )
				return;

			switch ( borderStyle )
			{
				case UIElementBorderStyle.Solid:
				case UIElementBorderStyle.Dashed:
				case UIElementBorderStyle.Dotted:
					Color color = this.appearanceData.BorderColor.IsEmpty ? SystemColors.ControlDark : this.appearanceData.BorderColor;
					using ( Pen pen = new Pen( color ) )
					{
						if ( borderStyle == UIElementBorderStyle.Dashed )
							pen.DashStyle = DashStyle.Dash;
						else if ( borderStyle == UIElementBorderStyle.Dotted )
							pen.DashStyle = DashStyle.Dot;

						int right = rect.Right - 1;
						int bottom = rect.Bottom - 1;
						if ( ( sides & Border3DSide.Left ) != 0 )
							this.graphics.DrawLine( pen, rect.Left, rect.Top, rect.Left, bottom );
						if ( ( sides & Border3DSide.Top ) != 0 )
							this.graphics.DrawLine( pen, rect.Left, rect.Top, right, rect.Top );
						if ( ( sides & Border3DSide.Right ) != 0 )
							this.graphics.DrawLine( pen, right, rect.Top, right, bottom );
						if ( ( sides & Border3DSide.Bottom ) != 0 )
							this.graphics.DrawLine( pen, rect.Left, bottom, right, bottom );
					}
					break;
				case UIElementBorderStyle.Inset:
					ControlPaint.DrawBorder3D( this.graphics, rect, Border3DStyle.Sunken, sides );
					break;
				case UIElementBorderStyle.Raised:
					ControlPaint.DrawBorder3D( this.graphics, rect, Border3DStyle.Raised, sides );
					break;
				case UIElementBorderStyle.InsetSoft:
					ControlPaint.DrawBorder3D( this.graphics, rect, Border3DStyle.SunkenOuter, sides );
					break;
				case UIElementBorderStyle.RaisedSoft:
					ControlPaint.DrawBorder3D( this.graphics, rect, Border3DStyle.RaisedInner, sides );
					break;
				case UIElementBorderStyle.Etched:
					ControlPaint.DrawBorder3D( this.graphics, rect, Border3DStyle.Etched, sides );
					break;
			}
		}

		#endregion DrawBorders

		#region DrawImage

		/// <summary>Draws the image into the rectangle (greyed when the element is disabled).</summary>
		public void DrawImage( Image image, Rectangle rect )
		{
			if ( this.element.Enabled )
				this.graphics.DrawImage( image, rect );
			else
				ControlPaint.DrawImageDisabled( this.graphics, image, rect.X, rect.Y, Color.Transparent );
		}

		#endregion DrawImage

		#region DrawString

		/// <summary>
		/// Draws the text in the rectangle in the resolved font and colour, aligned per TextHAlign/TextVAlign
		/// (left, middle by default), cut with an ellipsis, wrapped when multiline.
		/// </summary>
		public void DrawString( Rectangle rect, string text, bool multiline )
		{
			if ( string.IsNullOrEmpty( text ) || rect.Width <= 0 || rect.Height <= 0 )
				return;

			using ( StringFormat format = new StringFormat( StringFormat.GenericDefault ) )
			using ( SolidBrush brush = new SolidBrush( this.TextColor ) )
			{
				HAlign hAlign = this.appearanceData.TextHAlign;
				VAlign vAlign = this.appearanceData.TextVAlign;
				format.Alignment = hAlign == HAlign.Center ? StringAlignment.Center : ( hAlign == HAlign.Right ? StringAlignment.Far : StringAlignment.Near );
				format.LineAlignment = vAlign == VAlign.Top ? StringAlignment.Near : ( vAlign == VAlign.Bottom ? StringAlignment.Far : StringAlignment.Center );
				format.Trimming = StringTrimming.EllipsisCharacter;
				format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
				if ( !multiline )
					format.FormatFlags |= StringFormatFlags.NoWrap;

				this.graphics.DrawString( text, this.font, brush, rect, format );
			}
		}

		#endregion DrawString

		#region DrawFocusRectangle

		/// <summary>Draws a dotted focus rectangle.</summary>
		public void DrawFocusRectangle( Rectangle rect )
		{
			if ( rect.Width > 0 && rect.Height > 0 )
				ControlPaint.DrawFocusRectangle( this.graphics, rect );
		}

		#endregion DrawFocusRectangle

		#region GetGlyphSize

		/// <summary>The size of a check box or option glyph: the default one (no application style supplies others).</summary>
		public static Size GetGlyphSize( GlyphType glyphType, object glyphInfo, object styleInfo, UIElement element )
		{
			return GlyphInfoBase.DefaultGlyphSize;
		}

		#endregion GetGlyphSize

		#region Private Variables

		private Graphics graphics;
		private UIElement element;
		private Rectangle invalidRect;
		private AppearanceData appearanceData;
		private Font font;

		#endregion Private Variables
	}
}
