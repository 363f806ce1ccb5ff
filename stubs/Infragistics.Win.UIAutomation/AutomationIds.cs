// Stand-in for the automation identifier enums of Infragistics.Win.UIAutomation (vendor framework, not shipped
// here): the values are the UI Automation identifiers, so a provider can cast the int ids it is given.
namespace Infragistics.Win.UIAutomation
{
	public enum AutomationEventIds
	{
	}

	public enum AutomationPatternIds
	{
		ExpandCollapse = 10005,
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
		ToggleState = 30086,
	}
}
