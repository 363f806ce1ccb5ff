using System.Globalization;
using System.Resources;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The library's own strings (exception messages and the like), read from Resources.resx.
	/// </summary>
	public static class Resources
	{
		#region GetString

		/// <summary>
		/// Returns the string of the given name in the current UI culture, or the name itself when there is none.
		/// </summary>
		public static string GetString( string name )
		{
			string text = Resources.ResourceManager.GetString( name, CultureInfo.CurrentUICulture );
			return null != text ? text : name;
		}

		#endregion GetString

		#region ResourceManager

		private static ResourceManager ResourceManager
		{
			get
			{
				if ( null == Resources.resourceManager )
					Resources.resourceManager = new ResourceManager( "Infragistics.Win.UltraWinTree.Resources", typeof( Resources ).Assembly );

				return Resources.resourceManager;
			}
		}

		#endregion ResourceManager

		#region Private Variables

		private static ResourceManager resourceManager;

		#endregion Private Variables
	}
}
