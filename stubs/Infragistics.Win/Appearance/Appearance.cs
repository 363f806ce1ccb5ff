// Stand-in for Infragistics.Win.AppearanceBase and Infragistics.Win.Appearance (vendor framework, not
// shipped here): a keyed, serializable set of appearance properties that notifies when one changes and
// merges into an AppearanceData.
using System;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Only colours, gradient, images, text alignment and font settings exist in this stub; the
	/// library's AppearanceBase has more properties, such as AlphaLevel, Cursor and ImageHAlign,
	/// which are missing here.
	/// </summary>
	[Serializable]
	public abstract class AppearanceBase : KeyedSubObjectBase, ISerializable
	{
		#region Constructors

		protected AppearanceBase( string key )
		{
			this.Key = key;
		}

		protected AppearanceBase( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Key": this.Key = (string)entry.Value; break;
					case "BackColor": this.data.BackColor = (Color)entry.Value; break;
					case "BackColor2": this.data.BackColor2 = (Color)entry.Value; break;
					case "BackGradientStyle": this.data.BackGradientStyle = (GradientStyle)entry.Value; break;
					case "BorderColor": this.data.BorderColor = (Color)entry.Value; break;
					case "BorderColor2": this.data.BorderColor2 = (Color)entry.Value; break;
					case "ForeColor": this.data.ForeColor = (Color)entry.Value; break;
					case "Image": this.data.Image = entry.Value; break;
					case "ImageBackground": this.data.ImageBackground = (Image)entry.Value; break;
					case "TextHAlign": this.data.TextHAlign = (HAlign)entry.Value; break;
					case "TextVAlign": this.data.TextVAlign = (VAlign)entry.Value; break;
					case "FontBold": this.FontData.Bold = (DefaultableBoolean)entry.Value; break;
					case "FontItalic": this.FontData.Italic = (DefaultableBoolean)entry.Value; break;
					case "FontUnderline": this.FontData.Underline = (DefaultableBoolean)entry.Value; break;
					case "FontStrikeout": this.FontData.Strikeout = (DefaultableBoolean)entry.Value; break;
					case "FontName": this.FontData.Name = (string)entry.Value; break;
					case "FontSize": this.FontData.SizeInPoints = (float)entry.Value; break;
				}
			}
		}

		#endregion Constructors

		#region Properties

		public Color BackColor
		{
			get { return this.data.BackColor; }
			set { if ( this.data.BackColor != value ) { this.data.BackColor = value; this.NotifyPropChange( AppearancePropIds.BackColor ); } }
		}

		public Color BackColor2
		{
			get { return this.data.BackColor2; }
			set { if ( this.data.BackColor2 != value ) { this.data.BackColor2 = value; this.NotifyPropChange( AppearancePropIds.BackColor2 ); } }
		}

		public GradientStyle BackGradientStyle
		{
			get { return this.data.BackGradientStyle; }
			set { if ( this.data.BackGradientStyle != value ) { this.data.BackGradientStyle = value; this.NotifyPropChange( AppearancePropIds.BackGradientStyle ); } }
		}

		public Color BorderColor
		{
			get { return this.data.BorderColor; }
			set { if ( this.data.BorderColor != value ) { this.data.BorderColor = value; this.NotifyPropChange( AppearancePropIds.BorderColor ); } }
		}

		public Color BorderColor2
		{
			get { return this.data.BorderColor2; }
			set { if ( this.data.BorderColor2 != value ) { this.data.BorderColor2 = value; this.NotifyPropChange( AppearancePropIds.BorderColor2 ); } }
		}

		public Color ForeColor
		{
			get { return this.data.ForeColor; }
			set { if ( this.data.ForeColor != value ) { this.data.ForeColor = value; this.NotifyPropChange( AppearancePropIds.ForeColor ); } }
		}

		public object Image
		{
			get { return this.data.Image; }
			set { if ( !object.Equals( this.data.Image, value ) ) { this.data.Image = value; this.NotifyPropChange( AppearancePropIds.Image ); } }
		}

		public Image ImageBackground
		{
			get { return this.data.ImageBackground; }
			set { if ( this.data.ImageBackground != value ) { this.data.ImageBackground = value; this.NotifyPropChange( AppearancePropIds.ImageBackground ); } }
		}

		public HAlign TextHAlign
		{
			get { return this.data.TextHAlign; }
			set { if ( this.data.TextHAlign != value ) { this.data.TextHAlign = value; this.NotifyPropChange( AppearancePropIds.TextHAlign ); } }
		}

		public VAlign TextVAlign
		{
			get { return this.data.TextVAlign; }
			set { if ( this.data.TextVAlign != value ) { this.data.TextVAlign = value; this.NotifyPropChange( AppearancePropIds.TextVAlign ); } }
		}

		public FontData FontData
		{
			get
			{
				if ( !this.fontDataHooked )
				{
					this.data.FontData.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.fontDataHooked = true;
				}
				return this.data.FontData;
			}
		}

		#endregion Properties

		#region HasPropertyBeenSet

		public bool HasPropertyBeenSet( AppearancePropFlags property )
		{
			return this.data.HasPropertyBeenSet( property );
		}

		#endregion HasPropertyBeenSet

		#region MergeData

		public void MergeData( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			AppearanceData.MergeAppearance( ref appData, ref this.data, ref requestedProps );
		}

		#endregion MergeData

		#region ShouldSerialize

		public bool ShouldSerialize( )
		{
			return this.data.SetProps != AppearancePropFlags.None;
		}

		#endregion ShouldSerialize

		#region OnSubObjectPropChanged

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( AppearancePropIds.FontData, propChange );
		}

		#endregion OnSubObjectPropChanged

		#region GetObjectData

		public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			AppearancePropFlags set = this.data.SetProps;
			if ( this.Key != null ) info.AddValue( "Key", this.Key );
			if ( ( set & AppearancePropFlags.BackColor ) != 0 ) info.AddValue( "BackColor", this.BackColor );
			if ( ( set & AppearancePropFlags.BackColor2 ) != 0 ) info.AddValue( "BackColor2", this.BackColor2 );
			if ( ( set & AppearancePropFlags.BackGradientStyle ) != 0 ) info.AddValue( "BackGradientStyle", this.BackGradientStyle );
			if ( ( set & AppearancePropFlags.BorderColor ) != 0 ) info.AddValue( "BorderColor", this.BorderColor );
			if ( ( set & AppearancePropFlags.BorderColor2 ) != 0 ) info.AddValue( "BorderColor2", this.BorderColor2 );
			if ( ( set & AppearancePropFlags.ForeColor ) != 0 ) info.AddValue( "ForeColor", this.ForeColor );
			if ( ( set & AppearancePropFlags.Image ) != 0 ) info.AddValue( "Image", this.Image );
			if ( ( set & AppearancePropFlags.ImageBackground ) != 0 ) info.AddValue( "ImageBackground", this.ImageBackground );
			if ( ( set & AppearancePropFlags.TextHAlign ) != 0 ) info.AddValue( "TextHAlign", this.TextHAlign );
			if ( ( set & AppearancePropFlags.TextVAlign ) != 0 ) info.AddValue( "TextVAlign", this.TextVAlign );
			if ( ( set & AppearancePropFlags.FontBold ) != 0 ) info.AddValue( "FontBold", this.data.FontData.Bold );
			if ( ( set & AppearancePropFlags.FontItalic ) != 0 ) info.AddValue( "FontItalic", this.data.FontData.Italic );
			if ( ( set & AppearancePropFlags.FontUnderline ) != 0 ) info.AddValue( "FontUnderline", this.data.FontData.Underline );
			if ( ( set & AppearancePropFlags.FontStrikeout ) != 0 ) info.AddValue( "FontStrikeout", this.data.FontData.Strikeout );
			if ( ( set & AppearancePropFlags.FontName ) != 0 ) info.AddValue( "FontName", this.data.FontData.Name );
			if ( ( set & AppearancePropFlags.FontSize ) != 0 ) info.AddValue( "FontSize", this.data.FontData.SizeInPoints );
		}

		#endregion GetObjectData

		#region Private Variables

		private AppearanceData data;
		private bool fontDataHooked;

		#endregion Private Variables
	}

	[Serializable]
	public class Appearance : AppearanceBase
	{
		public Appearance( ) : base( null ) { }

		protected Appearance( SerializationInfo info, StreamingContext context ) : base( info, context ) { }
	}
}
