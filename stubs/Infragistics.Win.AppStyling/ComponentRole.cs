// Stand-in for Infragistics.Win.AppStyling.ComponentRole, UIRole and RoleState (vendor framework, not
// shipped here). No application style library is loaded, so a property value is always the default
// the caller passes and no value is cached.
using System;
using System.Collections.Generic;

namespace Infragistics.Win.AppStyling
{
	public class ComponentRole
	{
		#region GetPropertyValue

		public object GetPropertyValue( Enum property, object defaultValue )
		{
			return defaultValue;
		}

		#endregion GetPropertyValue

		#region ClearCachedPropertyValues

		public void ClearCachedPropertyValues( )
		{
		}

		#endregion ClearCachedPropertyValues

		#region GetRole

		public UIRole GetRole( int roleId )
		{
			UIRole role;
			if ( !this.roles.TryGetValue( roleId, out role ) )
			{
				role = new UIRole( );
				this.roles[ roleId ] = role;
			}

			return role;
		}

		#endregion GetRole

		#region Private Variables

		private Dictionary<int, UIRole> roles = new Dictionary<int, UIRole>( );

		#endregion Private Variables
	}

	public class UIRole
	{
		#region Constructor

		internal UIRole( )
		{
		}

		#endregion Constructor
	}

	[Flags]
	public enum RoleState
	{
		Normal = 0,
		Active = 1,
		ActiveCell = 2,
		Hot = 4,
	}
}
