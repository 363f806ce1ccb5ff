// Stand-in for Infragistics.Win.AppStyling.ComponentRole, UIRole and RoleState (vendor framework, not
// shipped here). No application style library is loaded, so a property value is always the default
// the caller passes and no value is cached.
using System;
using System.Collections.Generic;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// A component's link to the application style library: its roles and styled property values.
	/// </summary>
	public class ComponentRole
	{
		#region GetPropertyValue

		/// <summary>
		/// Returns the styled value of a property. No style library is loaded, so this is the default passed in.
		/// </summary>
		public object GetPropertyValue( Enum property, object defaultValue )
		{
			return defaultValue;
		}

		#endregion GetPropertyValue

		#region ClearCachedPropertyValues

		/// <summary>
		/// Drops cached styled property values. No style library is loaded, so nothing is cached.
		/// </summary>
		public void ClearCachedPropertyValues( )
		{
		}

		#endregion ClearCachedPropertyValues

		#region GetRole

		/// <summary>
		/// Returns the role with the given id; one UIRole per id.
		/// </summary>
		public UIRole GetRole( int roleId )
		{
			UIRole role;
			if ( !this.roles.TryGetValue( roleId, out role ) )
			{
				role = new UIRole( roleId );
				this.roles[ roleId ] = role;
			}

			return role;
		}

		#endregion GetRole

		#region Private Variables

		private Dictionary<int, UIRole> roles = new Dictionary<int, UIRole>( );

		#endregion Private Variables
	}

	/// <summary>
	/// A role that an element plays in the application style (a cell, a header, ...).
	/// </summary>
	public class UIRole
	{
		#region Constructor

		internal UIRole( int roleId )
		{
			this.roleId = roleId;
		}

		#endregion Constructor

		#region RoleId

		/// <summary>
		/// The id of the role within its component role.
		/// </summary>
		public int RoleId
		{
			get { return this.roleId; }
		}

		#endregion RoleId

		#region Private Variables

		private int roleId;

		#endregion Private Variables
	}

	/// <summary>
	/// The states an element is in, for the application style.
	/// </summary>
	[Flags]
	public enum RoleState
	{
		/// <summary>No special state.</summary>
		Normal = 0,
		/// <summary>The element's row or item is active.</summary>
		Active = 1,
		/// <summary>The element is the active cell.</summary>
		ActiveCell = 2,
		/// <summary>The mouse is over the element.</summary>
		Hot = 4,
	}
}
