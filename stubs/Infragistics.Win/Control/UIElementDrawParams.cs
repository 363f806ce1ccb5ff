// Stand-in for Infragistics.Win.UIElementDrawParams (vendor framework, not shipped here): what an element's
// drawing methods draw with (graphics, resolved appearance and font) and the drawing helpers they use.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public struct UIElementDrawParams
	{
		#region Constructor

		internal UIElementDrawParams( Graphics graphics, UIElement element, AppearanceData appearanceData, Font font )
		{
			this.graphics = graphics;
			this.element = element;
			this.appearanceData = appearanceData;
			this.font = font;
		}

		#endregion Constructor

		#region Properties

		public Graphics Graphics
		{
			get { return this.graphics; }
		}

		public AppearanceData AppearanceData
		{
			get { return this.appearanceData; }
		}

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

		public void DrawImage( Image image, Rectangle rect )
		{
			if ( this.element.Enabled )
				this.graphics.DrawImage( image, rect );
			else
				ControlPaint.DrawImageDisabled( this.graphics, image, rect.X, rect.Y, Color.Transparent );
		}

		#endregion DrawImage

		#region DrawString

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

				float padding = DrawUtility.GetStringPadding( this.graphics, this.font );
				this.graphics.DrawString( text, this.font, brush, new RectangleF( rect.X + padding, rect.Y, rect.Width - padding, rect.Height ), format );
			}
		}

		#endregion DrawString

		#region DrawFocusRectangle

		public void DrawFocusRectangle( Rectangle rect )
		{
			if ( rect.Width > 0 && rect.Height > 0 )
				ControlPaint.DrawFocusRectangle( this.graphics, rect );
		}

		#endregion DrawFocusRectangle

		#region GetGlyphSize

		public static Size GetGlyphSize( GlyphType glyphType, object glyphInfo, object styleInfo, UIElement element )
		{
			return GlyphInfoBase.DefaultGlyphSize;
		}

		#endregion GetGlyphSize

		#region Private Variables

		private Graphics graphics;
		private UIElement element;
		private AppearanceData appearanceData;
		private Font font;

		#endregion Private Variables
	}
}
