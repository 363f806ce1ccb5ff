// Stand-in for Infragistics.Win.FontData (vendor framework, not shipped here): the font settings of an
// appearance, each of them optional (Default / null / 0 = not set).
using System;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The font settings of an appearance; a setting left at its default is taken from elsewhere.
	/// </summary>
	public class FontData : SubObjectBase
	{
		#region Bold

		/// <summary>
		/// Returns or sets whether the font is bold.
		/// </summary>
		public DefaultableBoolean Bold
		{
			get { return this.bold; }
			set { if ( this.bold != value ) { this.bold = value; this.NotifyPropChange( AppearancePropIds.FontData ); } }
		}

		#endregion Bold

		#region Italic

		/// <summary>
		/// Returns or sets whether the font is italic.
		/// </summary>
		public DefaultableBoolean Italic
		{
			get { return this.italic; }
			set { if ( this.italic != value ) { this.italic = value; this.NotifyPropChange( AppearancePropIds.FontData ); } }
		}

		#endregion Italic

		#region Underline

		/// <summary>
		/// Returns or sets whether the font is underlined.
		/// </summary>
		public DefaultableBoolean Underline
		{
			get { return this.underline; }
			set { if ( this.underline != value ) { this.underline = value; this.NotifyPropChange( AppearancePropIds.FontData ); } }
		}

		#endregion Underline

		#region Strikeout

		/// <summary>
		/// Returns or sets whether the font is struck out.
		/// </summary>
		public DefaultableBoolean Strikeout
		{
			get { return this.strikeout; }
			set { if ( this.strikeout != value ) { this.strikeout = value; this.NotifyPropChange( AppearancePropIds.FontData ); } }
		}

		#endregion Strikeout

		#region Name

		/// <summary>
		/// Returns or sets the font's family name (null or empty: not set).
		/// </summary>
		public string Name
		{
			get { return this.name; }
			set { if ( this.name != value ) { this.name = value; this.NotifyPropChange( AppearancePropIds.FontData ); } }
		}

		#endregion Name

		#region SizeInPoints

		/// <summary>
		/// Returns or sets the font's size in points (0: not set).
		/// </summary>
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

		/// <summary>
		/// The font flags of the settings that are set.
		/// </summary>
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

		/// <summary>
		/// Returns true when any setting is set.
		/// </summary>
		public bool ShouldSerialize( )
		{
			return this.SetProps != AppearancePropFlags.None;
		}

		#endregion ShouldSerialize

		#region Reset

		/// <summary>
		/// Clears every setting.
		/// </summary>
		public void Reset( )
		{
			this.MergeFrom( new FontData( ), AppearancePropFlags.FontData, true );
		}

		#endregion Reset

		#region MergeFrom

		/// <summary>
		/// Copies the settings of the given font flags from the source; when <paramref name="overwrite"/> is
		/// false only those that are set in the source and not set here.
		/// </summary>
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

		/// <summary>
		/// Returns a new font: the base font with these settings applied, or null when they change nothing.
		/// </summary>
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
