// Stand-in for the automation identifier enums of Infragistics.Win.UIAutomation (vendor framework, not shipped
// here): the values are the UI Automation identifiers, so a provider can cast the int ids it is given.
namespace Infragistics.Win.UIAutomation
{
	public enum AutomationEventIds
	{
		ToolTipOpened = 20000,
		ToolTipClosed = 20001,
		StructureChanged = 20002,
		AutomationPropertyChanged = 20004,
		AutomationFocusChanged = 20005,
		LayoutInvalidated = 20008,
		Invoked = 20009,
		ElementAddedToSelection = 20010,
		ElementRemovedFromSelection = 20011,
		ElementSelected = 20012,
		SelectionInvalidated = 20013,
	}

	public enum AutomationPatternIds
	{
		Invoke = 10000,
		Selection = 10001,
		Value = 10002,
		Scroll = 10004,
		ExpandCollapse = 10005,
		Grid = 10006,
		GridItem = 10007,
		SelectionItem = 10010,
		Table = 10012,
		TableItem = 10013,
		Toggle = 10015,
		ScrollItem = 10017,
		ItemContainer = 10019,
	}

	public enum AutomationPropertyIds
	{
		BoundingRectangle = 30001,
		ControlType = 30003,
		Name = 30005,
		HasKeyboardFocus = 30008,
		IsKeyboardFocusable = 30009,
		IsEnabled = 30010,
		AutomationId = 30011,
		ExpandCollapseState = 30070,
		IsSelected = 30079,
		ToggleState = 30086,
	}
}
