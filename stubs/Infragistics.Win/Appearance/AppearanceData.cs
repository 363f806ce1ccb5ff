// Stand-in for Infragistics.Win.AppearanceData (vendor framework, not shipped here): a resolved set of
// appearance properties, each with a set-flag, filled by merging appearances in priority order.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public struct AppearanceData
	{
		#region Colors

		public Color BackColor
		{
			get { return this.backColor; }
			set { this.backColor = value; this.Mark( AppearancePropFlags.BackColor, !value.IsEmpty ); }
		}

		public Color BackColor2
		{
			get { return this.backColor2; }
			set { this.backColor2 = value; this.Mark( AppearancePropFlags.BackColor2, !value.IsEmpty ); }
		}

		public Color BorderColor
		{
			get { return this.borderColor; }
			set { this.borderColor = value; this.Mark( AppearancePropFlags.BorderColor, !value.IsEmpty ); }
		}

		public Color BorderColor2
		{
			get { return this.borderColor2; }
			set { this.borderColor2 = value; this.Mark( AppearancePropFlags.BorderColor2, !value.IsEmpty ); }
		}

		public Color ForeColor
		{
			get { return this.foreColor; }
			set { this.foreColor = value; this.Mark( AppearancePropFlags.ForeColor, !value.IsEmpty ); }
		}

		#endregion Colors

		#region BackGradientStyle

		public GradientStyle BackGradientStyle
		{
			get { return this.backGradientStyle; }
			set { this.backGradientStyle = value; this.Mark( AppearancePropFlags.BackGradientStyle, value != GradientStyle.Default ); }
		}

		#endregion BackGradientStyle

		#region Images

		public object Image
		{
			get { return this.image; }
			set { this.image = value; this.Mark( AppearancePropFlags.Image, value != null ); }
		}

		public Image ImageBackground
		{
			get { return this.imageBackground; }
			set { this.imageBackground = value; this.Mark( AppearancePropFlags.ImageBackground, value != null ); }
		}

		#endregion Images

		#region Text alignment

		public HAlign TextHAlign
		{
			get { return this.textHAlign; }
			set { this.textHAlign = value; this.Mark( AppearancePropFlags.TextHAlign, value != HAlign.Default ); }
		}

		public VAlign TextVAlign
		{
			get { return this.textVAlign; }
			set { this.textVAlign = value; this.Mark( AppearancePropFlags.TextVAlign, value != VAlign.Default ); }
		}

		#endregion Text alignment

		#region FontData

		public FontData FontData
		{
			get
			{
				if ( this.fontData == null )
					this.fontData = new FontData( );
				return this.fontData;
			}
		}

		public bool HasFontData
		{
			get { return this.fontData != null && this.fontData.ShouldSerialize( ); }
		}

		#endregion FontData

		#region SetProps

		public AppearancePropFlags SetProps
		{
			get { return this.fontData == null ? this.setProps : this.setProps | this.fontData.SetProps; }
		}

		#endregion SetProps

		#region HasPropertyBeenSet

		public bool HasPropertyBeenSet( AppearancePropFlags property )
		{
			return ( this.SetProps & property ) != 0;
		}

		#endregion HasPropertyBeenSet

		#region CreateFont

		public Font CreateFont( Font baseFont )
		{
			return this.fontData == null ? null : this.fontData.CreateFont( baseFont );
		}

		#endregion CreateFont

		#region GetImage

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
