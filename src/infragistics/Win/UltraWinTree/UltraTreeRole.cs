using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The tree's link to the application style: the styled values of the tree's own properties.
	/// </summary>
	public class UltraTreeRole : ComponentRole
	{
	}
}
