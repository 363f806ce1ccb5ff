// Stand-in for Infragistics.Shared.SR and the localized designer attributes (vendor framework, not shipped
// here): the strings that the callers name, read from the resource Infragistics.Shared.SR (SR.resx) embedded
// in this assembly.
namespace Infragistics.Shared
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// The framework's localized strings.
	/// </summary>
	public static class SR
	{
		/// <summary>
		/// The string with the name; the name itself when there is no such string.
		/// </summary>
		public static string GetString( string name )
		{
			string text = null;

			try
			{
				text = resourceManager.GetString( name, CultureInfo.CurrentUICulture );
			}
			catch ( MissingManifestResourceException )
			{
			}

			return text ?? name;
		}

		/// <summary>
		/// The string with the name, formatted with the arguments.
		/// </summary>
		public static string GetString( string name, params object[] args )
		{
			return string.Format( CultureInfo.CurrentCulture, GetString( name ), args );
		}

		private static readonly ResourceManager resourceManager = new ResourceManager( "Infragistics.Shared.SR", typeof( SR ).Assembly );
	}

	/// <summary>
	/// A property category whose text is the SR string of the key (the key when there is none).
	/// </summary>
	[AttributeUsage( AttributeTargets.All )]
	public class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// Creates the attribute for the key.
		/// </summary>
		public LocalizedCategoryAttribute( string key )
			: base( key )
		{
		}

		/// <summary>
		/// The SR string of the key.
		/// </summary>
		protected override string GetLocalizedString( string value )
		{
			return SR.GetString( value );
		}
	}

	/// <summary>
	/// A property description whose text is the SR string of the key (the key when there is none).
	/// </summary>
	[AttributeUsage( AttributeTargets.All )]
	public class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		/// <summary>
		/// Creates the attribute for the key.
		/// </summary>
		public LocalizedDescriptionAttribute( string key )
			: base( key )
		{
		}

		/// <summary>
		/// The SR string of the key.
		/// </summary>
		public override string Description
		{
			get { return SR.GetString( this.DescriptionValue ); }
		}
	}
}
