// Stand-in for Infragistics.Shared.SR and the localized designer attributes (vendor framework, not shipped
// here): the strings that the callers name, read from the resource Infragistics.Shared.SR (SR.resx) embedded
// in this assembly.
namespace Infragistics.Shared
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Resources;

	public static class SR
	{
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

		public static string GetString( string name, params object[] args )
		{
			return string.Format( CultureInfo.CurrentCulture, GetString( name ), args );
		}

		private static readonly ResourceManager resourceManager = new ResourceManager( "Infragistics.Shared.SR", typeof( SR ).Assembly );
	}

	[AttributeUsage( AttributeTargets.All )]
	public class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute( string key )
			: base( key )
		{
		}

		protected override string GetLocalizedString( string value )
		{
			return SR.GetString( value );
		}
	}

	[AttributeUsage( AttributeTargets.All )]
	public class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute( string key )
			: base( key )
		{
		}

		public override string Description
		{
			get { return SR.GetString( this.DescriptionValue ); }
		}
	}
}
