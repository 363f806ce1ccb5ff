// Stand-in for Infragistics.Win.FontData (vendor framework, not shipped here): the font settings of an
// appearance, each of them optional (Default / null / 0 = not set).
using System;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public class FontData : SubObjectBase
	{
		#region Bold

		public DefaultableBoolean Bold
		{
			get { return this.bold; }
			set { if ( this.bold != value ) { this.bold = value; this.NotifyPropChange( AppearancePropIds.FontData ); } }
		}

		#endregion Bold

		#region Italic

		public DefaultableBoolean Italic
		{
			get { return this.italic; }
			set { if ( this.italic != value ) { this.italic = value; this.NotifyPropChange( AppearancePropIds.FontData ); } }
		}

		#endregion Italic

		#region Underline

		public DefaultableBoolean Underline
		{
			get { return this.underline; }
			set { if ( this.underline != value ) { this.underline = value; this.NotifyPropChange( AppearancePropIds.FontData ); } }
		}

		#endregion Underline

		#region Strikeout

		public DefaultableBoolean Strikeout
		{
			get { return this.strikeout; }
			set { if ( this.strikeout != value ) { this.strikeout = value; this.NotifyPropChange( AppearancePropIds.FontData ); } }
		}

		#endregion Strikeout

		#region Name

		public string Name
		{
			get { return this.name; }
			set { if ( this.name != value ) { this.name = value; this.NotifyPropChange( AppearancePropIds.FontData ); } }
		}

		#endregion Name

		#region SizeInPoints

		public float SizeInPoints
		{
			get { return this.sizeInPoints; }
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );

				if ( this.sizeInPoints != value ) { this.sizeInPoints = value; this.NotifyPropChange( AppearancePropIds.FontData ); }
			}
		}

		#endregion SizeInPoints

		#region SetProps

		public AppearancePropFlags SetProps
		{
			get
			{
				AppearancePropFlags flags = AppearancePropFlags.None;
				if ( this.bold != DefaultableBoolean.Default ) flags |= AppearancePropFlags.FontBold;
				if ( this.italic != DefaultableBoolean.Default ) flags |= AppearancePropFlags.FontItalic;
				if ( this.underline != DefaultableBoolean.Default ) flags |= AppearancePropFlags.FontUnderline;
				if ( this.strikeout != DefaultableBoolean.Default ) flags |= AppearancePropFlags.FontStrikeout;
				if ( !string.IsNullOrEmpty( this.name ) ) flags |= AppearancePropFlags.FontName;
				if ( this.sizeInPoints > 0 ) flags |= AppearancePropFlags.FontSize;
				return flags;
			}
		}

		#endregion SetProps

		#region ShouldSerialize

		public bool ShouldSerialize( )
		{
			return this.SetProps != AppearancePropFlags.None;
		}

		#endregion ShouldSerialize

		#region MergeFrom

		public void MergeFrom( FontData source, AppearancePropFlags props, bool overwrite )
		{
			if ( !overwrite )
				props &= source.SetProps & ~this.SetProps;

			if ( ( props & AppearancePropFlags.FontData ) == 0 )
				return;

			if ( ( props & AppearancePropFlags.FontBold ) != 0 ) this.bold = source.bold;
			if ( ( props & AppearancePropFlags.FontItalic ) != 0 ) this.italic = source.italic;
			if ( ( props & AppearancePropFlags.FontUnderline ) != 0 ) this.underline = source.underline;
			if ( ( props & AppearancePropFlags.FontStrikeout ) != 0 ) this.strikeout = source.strikeout;
			if ( ( props & AppearancePropFlags.FontName ) != 0 ) this.name = source.name;
			if ( ( props & AppearancePropFlags.FontSize ) != 0 ) this.sizeInPoints = source.sizeInPoints;
			this.NotifyPropChange( AppearancePropIds.FontData );
		}

		#endregion MergeFrom

		#region CreateFont

		public Font CreateFont( Font baseFont )
		{
			if ( baseFont == null )
				return null;

			string fontName = string.IsNullOrEmpty( this.name ) ? baseFont.Name : this.name;
			float size = this.sizeInPoints > 0 ? this.sizeInPoints : baseFont.SizeInPoints;
			FontStyle style = baseFont.Style;
			style = FontData.Apply( style, FontStyle.Bold, this.bold );
			style = FontData.Apply( style, FontStyle.Italic, this.italic );
			style = FontData.Apply( style, FontStyle.Underline, this.underline );
			style = FontData.Apply( style, FontStyle.Strikeout, this.strikeout );

			if ( fontName == baseFont.Name && size == baseFont.SizeInPoints && style == baseFont.Style )
				return null;

			return new Font( fontName, size, style, GraphicsUnit.Point, baseFont.GdiCharSet );
		}

		private static FontStyle Apply( FontStyle style, FontStyle flag, DefaultableBoolean value )
		{
			if ( value == DefaultableBoolean.True )
				return style | flag;
			if ( value == DefaultableBoolean.False )
				return style & ~flag;
			return style;
		}

		#endregion CreateFont

		#region Private Variables

		private DefaultableBoolean bold;
		private DefaultableBoolean italic;
		private DefaultableBoolean underline;
		private DefaultableBoolean strikeout;
		private string name;
		private float sizeInPoints;

		#endregion Private Variables
	}
}
