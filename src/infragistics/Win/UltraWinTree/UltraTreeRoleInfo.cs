namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Converts the tree's application styling roles to the role ids of its ComponentRole.
	/// </summary>
	public static class UltraTreeRoleInfo
	{
		#region ToInteger

		/// <summary>
		/// Returns the role id of the role.
		/// </summary>
		public static int ToInteger( UltraTreeApplicationStylingRole role )
		{
			return (int)role;
		}

		#endregion ToInteger
	}
}
