// Stand-in for the automation identifier enums of Infragistics.Win.UIAutomation (vendor framework, not shipped
// here): the values are the UI Automation identifiers, so a provider can cast the int ids it is given.
namespace Infragistics.Win.UIAutomation
{
	/// <summary>
	/// UI Automation event identifiers.
	/// </summary>
	public enum AutomationEventIds
	{
		/// <summary>A tooltip opened.</summary>
		ToolTipOpened = 20000,
		/// <summary>A tooltip closed.</summary>
		ToolTipClosed = 20001,
		/// <summary>The element structure changed.</summary>
		StructureChanged = 20002,
		/// <summary>A property changed.</summary>
		AutomationPropertyChanged = 20004,
		/// <summary>The focus moved.</summary>
		AutomationFocusChanged = 20005,
		/// <summary>The layout was invalidated.</summary>
		LayoutInvalidated = 20008,
		/// <summary>An element was invoked.</summary>
		Invoked = 20009,
		/// <summary>An element was added to the selection.</summary>
		ElementAddedToSelection = 20010,
		/// <summary>An element was removed from the selection.</summary>
		ElementRemovedFromSelection = 20011,
		/// <summary>An element was selected (alone).</summary>
		ElementSelected = 20012,
		/// <summary>The selection changed a lot.</summary>
		SelectionInvalidated = 20013,
	}

	/// <summary>
	/// UI Automation control pattern identifiers.
	/// </summary>
	public enum AutomationPatternIds
	{
		/// <summary>Invoke.</summary>
		Invoke = 10000,
		/// <summary>Selection.</summary>
		Selection = 10001,
		/// <summary>Value.</summary>
		Value = 10002,
		/// <summary>Scroll.</summary>
		Scroll = 10004,
		/// <summary>ExpandCollapse.</summary>
		ExpandCollapse = 10005,
		/// <summary>Grid.</summary>
		Grid = 10006,
		/// <summary>GridItem.</summary>
		GridItem = 10007,
		/// <summary>SelectionItem.</summary>
		SelectionItem = 10010,
		/// <summary>Table.</summary>
		Table = 10012,
		/// <summary>TableItem.</summary>
		TableItem = 10013,
		/// <summary>Toggle.</summary>
		Toggle = 10015,
		/// <summary>ScrollItem.</summary>
		ScrollItem = 10017,
		/// <summary>ItemContainer.</summary>
		ItemContainer = 10019,
	}

	/// <summary>
	/// UI Automation property identifiers.
	/// </summary>
	public enum AutomationPropertyIds
	{
		/// <summary>BoundingRectangle.</summary>
		BoundingRectangle = 30001,
		/// <summary>ControlType.</summary>
		ControlType = 30003,
		/// <summary>Name.</summary>
		Name = 30005,
		/// <summary>HasKeyboardFocus.</summary>
		HasKeyboardFocus = 30008,
		/// <summary>IsKeyboardFocusable.</summary>
		IsKeyboardFocusable = 30009,
		/// <summary>IsEnabled.</summary>
		IsEnabled = 30010,
		/// <summary>AutomationId.</summary>
		AutomationId = 30011,
		/// <summary>ExpandCollapse.ExpandCollapseState.</summary>
		ExpandCollapseState = 30070,
		/// <summary>SelectionItem.IsSelected.</summary>
		IsSelected = 30079,
		/// <summary>Toggle.ToggleState.</summary>
		ToggleState = 30086,
	}
}
