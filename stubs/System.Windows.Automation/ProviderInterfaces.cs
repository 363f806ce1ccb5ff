// Stand-in for System.Windows.Automation.Provider (UIAutomationProvider.dll): Mono has no UI Automation
// assemblies, so the provider interfaces that the tree's automation providers implement are declared here.
// Unlike the real IRawElementProviderFragment, BoundingRectangle is a System.Drawing.Rectangle in screen
// coordinates (the real System.Windows.Rect lives in WindowsBase, which is not referenced).
namespace System.Windows.Automation.Provider
{
	using System.Drawing;

	public enum NavigateDirection
	{
		Parent = 0,
		NextSibling = 1,
		PreviousSibling = 2,
		FirstChild = 3,
		LastChild = 4,
	}

	public interface IRawElementProviderSimple
	{
		object GetPatternProvider( int patternId );

		object GetPropertyValue( int propertyId );
	}

	public interface IRawElementProviderFragment : IRawElementProviderSimple
	{
		Rectangle BoundingRectangle { get; }

		IRawElementProviderFragment Navigate( NavigateDirection direction );
	}

	public interface IRawElementProviderFragmentRoot : IRawElementProviderFragment
	{
	}

	public interface IScrollItemProvider
	{
		void ScrollIntoView();
	}

	public interface IExpandCollapseProvider
	{
		ExpandCollapseState ExpandCollapseState { get; }

		void Collapse();

		void Expand();
	}

	public interface IToggleProvider
	{
		ToggleState ToggleState { get; }

		void Toggle();
	}

	public interface IItemContainerProvider
	{
		IRawElementProviderSimple FindItemByProperty( IRawElementProviderSimple startAfter, int propertyId, object value );
	}
}
