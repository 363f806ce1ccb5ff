// Stand-in for the Infragistics.Shared interfaces ISelectableItem and IUltraLicensedComponent (vendor
// framework, not shipped here).
namespace Infragistics.Shared
{
	public interface ISelectableItem
	{
		bool IsSelected { get; }

		bool IsTabStop { get; }
	}

	public interface IUltraLicensedComponent
	{
	}
}
