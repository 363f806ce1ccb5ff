using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The tree's link to the application style: the styled values of the tree's own properties.
	/// </summary>
	public class UltraTreeRole : ComponentRole
	{
		#region Constructor

		/// <summary>
		/// Creates the role of the given tree.
		/// </summary>
		public UltraTreeRole( UltraTree tree )
		{
			this.tree = tree;
		}

		#endregion Constructor

		#region Tree

		/// <summary>
		/// Returns the tree this role belongs to.
		/// </summary>
		public UltraTree Tree
		{
			get { return this.tree; }
		}

		#endregion Tree

		#region GetPropertyValue

		/// <summary>
		/// Returns the styled value of one of the tree's properties, or defaultValue when no style sets it.
		/// </summary>
		public object GetPropertyValue( UltraTreeApplicationStylingCustomProperty property, object defaultValue )
		{
			return base.GetPropertyValue( property, defaultValue );
		}

		#endregion GetPropertyValue

		#region Private Variables

		private UltraTree tree;

		#endregion Private Variables
	}
}
