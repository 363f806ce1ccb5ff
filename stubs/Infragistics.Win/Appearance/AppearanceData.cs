// Stand-in for Infragistics.Win.AppearanceData (vendor framework, not shipped here): a resolved set of
// appearance properties, each with a set-flag, filled by merging appearances in priority order.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Appearance properties with set-flags; merging fills only what is requested and not set yet.
	/// </summary>
	public struct AppearanceData
	{
		#region Colors

		/// <summary>The back colour (Color.Empty: not set).</summary>
		public Color BackColor
		{
			get { return this.backColor; }
			set { this.backColor = value; this.Mark( AppearancePropFlags.BackColor, !value.IsEmpty ); }
		}

		/// <summary>The second back colour of a gradient (Color.Empty: not set).</summary>
		public Color BackColor2
		{
			get { return this.backColor2; }
			set { this.backColor2 = value; this.Mark( AppearancePropFlags.BackColor2, !value.IsEmpty ); }
		}

		/// <summary>The border colour (Color.Empty: not set).</summary>
		public Color BorderColor
		{
			get { return this.borderColor; }
			set { this.borderColor = value; this.Mark( AppearancePropFlags.BorderColor, !value.IsEmpty ); }
		}

		/// <summary>The second (inner) border colour (Color.Empty: not set).</summary>
		public Color BorderColor2
		{
			get { return this.borderColor2; }
			set { this.borderColor2 = value; this.Mark( AppearancePropFlags.BorderColor2, !value.IsEmpty ); }
		}

		/// <summary>The text colour (Color.Empty: not set).</summary>
		public Color ForeColor
		{
			get { return this.foreColor; }
			set { this.foreColor = value; this.Mark( AppearancePropFlags.ForeColor, !value.IsEmpty ); }
		}

		#endregion Colors

		#region BackGradientStyle

		/// <summary>How BackColor blends into BackColor2 (Default: not set).</summary>
		public GradientStyle BackGradientStyle
		{
			get { return this.backGradientStyle; }
			set { this.backGradientStyle = value; this.Mark( AppearancePropFlags.BackGradientStyle, value != GradientStyle.Default ); }
		}

		#endregion BackGradientStyle

		#region Images

		/// <summary>The image: an Image, or an index or key into the control's ImageList (null: not set).</summary>
		public object Image
		{
			get { return this.image; }
			set { this.image = value; this.Mark( AppearancePropFlags.Image, value != null ); }
		}

		/// <summary>The background image (null: not set).</summary>
		public Image ImageBackground
		{
			get { return this.imageBackground; }
			set { this.imageBackground = value; this.Mark( AppearancePropFlags.ImageBackground, value != null ); }
		}

		#endregion Images

		#region Text alignment

		/// <summary>The horizontal text alignment (Default: not set).</summary>
		public HAlign TextHAlign
		{
			get { return this.textHAlign; }
			set { this.textHAlign = value; this.Mark( AppearancePropFlags.TextHAlign, value != HAlign.Default ); }
		}

		/// <summary>The vertical text alignment (Default: not set).</summary>
		public VAlign TextVAlign
		{
			get { return this.textVAlign; }
			set { this.textVAlign = value; this.Mark( AppearancePropFlags.TextVAlign, value != VAlign.Default ); }
		}

		#endregion Text alignment

		#region FontData

		/// <summary>The font settings (created on first use).</summary>
		public FontData FontData
		{
			get
			{
				if ( this.fontData == null )
					this.fontData = new FontData( );
				return this.fontData;
			}
		}

		/// <summary>True when a font setting is set.</summary>
		public bool HasFontData
		{
			get { return this.fontData != null && this.fontData.ShouldSerialize( ); }
		}

		#endregion FontData

		#region SetProps

		/// <summary>The flags of the properties that are set.</summary>
		public AppearancePropFlags SetProps
		{
			get { return this.fontData == null ? this.setProps : this.setProps | this.fontData.SetProps; }
		}

		#endregion SetProps

		#region HasPropertyBeenSet

		/// <summary>Returns true when any of the given properties is set.</summary>
		public bool HasPropertyBeenSet( AppearancePropFlags property )
		{
			return ( this.SetProps & property ) != 0;
		}

		#endregion HasPropertyBeenSet

		#region CreateFont

		/// <summary>
		/// Returns a new font: the base font with the font settings applied, or null when they change nothing.
		/// The caller disposes it.
		/// </summary>
		public Font CreateFont( Font baseFont )
		{
			return this.fontData == null ? null : this.fontData.CreateFont( baseFont );
		}

		#endregion CreateFont

		#region GetImage

		/// <summary>
		/// Returns the image: Image itself, or the image list's image at its index or key (null when there is none).
		/// </summary>
		public Image GetImage( ImageList imageList )
		{
			Image img = this.image as Image;
			if ( img != null || this.image == null || imageList == null )
				return img;

			if ( this.image is int )
			{
				int index = (int)this.image;
				return index >= 0 && index < imageList.Images.Count ? imageList.Images[ index ] : null;
			}

			string key = this.image as string;
			return key != null && imageList.Images.ContainsKey( key ) ? imageList.Images[ key ] : null;
		}

		#endregion GetImage

		#region MergeAppearance

		/// <summary>
		/// Copies into <paramref name="dest"/> each property that is in <paramref name="requestedProps"/>, set in
		/// <paramref name="source"/> and not set in dest, and clears the copied ones from requestedProps.
		/// </summary>
		public static void MergeAppearance( ref AppearanceData dest, ref AppearanceData source, ref AppearancePropFlags requestedProps )
		{
			AppearancePropFlags props = requestedProps & source.SetProps & ~dest.SetProps;
			if ( props == AppearancePropFlags.None )
				return;

			if ( ( props & AppearancePropFlags.BackColor ) != 0 ) dest.BackColor = source.backColor;
			if ( ( props & AppearancePropFlags.BackColor2 ) != 0 ) dest.BackColor2 = source.backColor2;
			if ( ( props & AppearancePropFlags.BackGradientStyle ) != 0 ) dest.BackGradientStyle = source.backGradientStyle;
			if ( ( props & AppearancePropFlags.BorderColor ) != 0 ) dest.BorderColor = source.borderColor;
			if ( ( props & AppearancePropFlags.BorderColor2 ) != 0 ) dest.BorderColor2 = source.borderColor2;
			if ( ( props & AppearancePropFlags.ForeColor ) != 0 ) dest.ForeColor = source.foreColor;
			if ( ( props & AppearancePropFlags.Image ) != 0 ) dest.Image = source.image;
			if ( ( props & AppearancePropFlags.ImageBackground ) != 0 ) dest.ImageBackground = source.imageBackground;
			if ( ( props & AppearancePropFlags.TextHAlign ) != 0 ) dest.TextHAlign = source.textHAlign;
			if ( ( props & AppearancePropFlags.TextVAlign ) != 0 ) dest.TextVAlign = source.textVAlign;
			if ( ( props & AppearancePropFlags.FontData ) != 0 ) dest.FontData.MergeFrom( source.fontData, props, true );

			requestedProps &= ~props;
		}

		#endregion MergeAppearance

		#region Mark

		private void Mark( AppearancePropFlags prop, bool isSet )
		{
			this.setProps = isSet ? this.setProps | prop : this.setProps & ~prop;
		}

		#endregion Mark

		#region Private Variables

		private Color backColor;
		private Color backColor2;
		private Color borderColor;
		private Color borderColor2;
		private Color foreColor;
		private GradientStyle backGradientStyle;
		private object image;
		private Image imageBackground;
		private HAlign textHAlign;
		private VAlign textVAlign;
		private FontData fontData;
		private AppearancePropFlags setProps;

		#endregion Private Variables
	}
}
