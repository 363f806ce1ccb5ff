// Stand-in for the Infragistics.Shared interfaces ISelectableItem and IUltraLicensedComponent (vendor
// framework, not shipped here).
namespace Infragistics.Shared
{
	/// <summary>
	/// An item that can be selected and take the focus.
	/// </summary>
	public interface ISelectableItem
	{
		/// <summary>Whether the item can be dragged.</summary>
		bool IsDraggable { get; }

		/// <summary>Whether the item can take the focus or be selected now.</summary>
		bool IsSelectable { get; }

		/// <summary>Whether the item is selected.</summary>
		bool IsSelected { get; }

		/// <summary>Whether the item is a tab stop.</summary>
		bool IsTabStop { get; }
	}

	/// <summary>
	/// Marks a licensed component. Nothing in the library calls a licence member, so it declares none.
	/// </summary>
	public interface IUltraLicensedComponent
	{
	}
}
