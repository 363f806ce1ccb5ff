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

		#region Private Variables

		private UltraTree tree;

		#endregion Private Variables
	}
}
