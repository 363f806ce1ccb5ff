// Stand-in for System.Windows.Automation.Provider (UIAutomationProvider.dll): Mono has no UI Automation
// assemblies, so the provider interfaces that the tree's automation providers implement are declared here.
// Unlike the real IRawElementProviderFragment, BoundingRectangle is a System.Drawing.Rectangle in screen
// coordinates (the real System.Windows.Rect lives in WindowsBase, which is not referenced).
namespace System.Windows.Automation.Provider
{
	using System.Drawing;

	/// <summary>
	/// The direction of a navigation between automation elements.
	/// </summary>
	public enum NavigateDirection
	{
		/// <summary>The parent element.</summary>
		Parent = 0,
		/// <summary>The next sibling element.</summary>
		NextSibling = 1,
		/// <summary>The previous sibling element.</summary>
		PreviousSibling = 2,
		/// <summary>The first child element.</summary>
		FirstChild = 3,
		/// <summary>The last child element.</summary>
		LastChild = 4,
	}

	/// <summary>
	/// Characteristics of a provider.
	/// </summary>
	[Flags]
	public enum ProviderOptions
	{
		/// <summary>A client-side provider.</summary>
		ClientSideProvider = 1,
		/// <summary>A server-side provider.</summary>
		ServerSideProvider = 2,
		/// <summary>A provider of the non-client area.</summary>
		NonClientAreaProvider = 4,
		/// <summary>A provider that overrides another.</summary>
		OverrideProvider = 8,
		/// <summary>The provider handles SetFocus itself.</summary>
		ProviderOwnsSetFocus = 16,
		/// <summary>Calls are made on the COM threading model.</summary>
		UseComThreading = 32,
	}

	/// <summary>
	/// An automation element: its patterns and properties.
	/// </summary>
	public interface IRawElementProviderSimple
	{
		/// <summary>Characteristics of the provider.</summary>
		ProviderOptions ProviderOptions { get; }

		/// <summary>The host provider (of the window), if any.</summary>
		IRawElementProviderSimple HostRawElementProvider { get; }

		/// <summary>The object supporting the pattern, or null.</summary>
		object GetPatternProvider( int patternId );

		/// <summary>The value of the property, or null when not supported.</summary>
		object GetPropertyValue( int propertyId );
	}

	/// <summary>
	/// An automation element within a fragment (a tree of elements in one control).
	/// </summary>
	public interface IRawElementProviderFragment : IRawElementProviderSimple
	{
		/// <summary>The bounding rectangle in screen coordinates.</summary>
		Rectangle BoundingRectangle { get; }

		/// <summary>The root of the fragment.</summary>
		IRawElementProviderFragmentRoot FragmentRoot { get; }

		/// <summary>Roots of fragments embedded in this element, or null.</summary>
		IRawElementProviderSimple[] GetEmbeddedFragmentRoots();

		/// <summary>The runtime identifier of the element.</summary>
		int[] GetRuntimeId();

		/// <summary>The element in the given direction, or null.</summary>
		IRawElementProviderFragment Navigate( NavigateDirection direction );

		/// <summary>Gives the element the keyboard focus.</summary>
		void SetFocus();
	}

	/// <summary>
	/// The root element of a fragment.
	/// </summary>
	public interface IRawElementProviderFragmentRoot : IRawElementProviderFragment
	{
		/// <summary>The element at the point (screen coordinates).</summary>
		IRawElementProviderFragment ElementProviderFromPoint( double x, double y );

		/// <summary>The element that has the keyboard focus.</summary>
		IRawElementProviderFragment GetFocus();
	}

	/// <summary>
	/// The ScrollItem pattern.
	/// </summary>
	public interface IScrollItemProvider
	{
		/// <summary>Scrolls the element into view.</summary>
		void ScrollIntoView();
	}

	/// <summary>
	/// The ExpandCollapse pattern.
	/// </summary>
	public interface IExpandCollapseProvider
	{
		/// <summary>The expand/collapse state.</summary>
		ExpandCollapseState ExpandCollapseState { get; }

		/// <summary>Collapses the element.</summary>
		void Collapse();

		/// <summary>Expands the element.</summary>
		void Expand();
	}

	/// <summary>
	/// The Toggle pattern.
	/// </summary>
	public interface IToggleProvider
	{
		/// <summary>The toggle state.</summary>
		ToggleState ToggleState { get; }

		/// <summary>Moves to the next toggle state.</summary>
		void Toggle();
	}

	/// <summary>
	/// The ItemContainer pattern.
	/// </summary>
	public interface IItemContainerProvider
	{
		/// <summary>The item after startAfter whose property has the value, or null.</summary>
		IRawElementProviderSimple FindItemByProperty( IRawElementProviderSimple startAfter, int propertyId, object value );
	}
}
