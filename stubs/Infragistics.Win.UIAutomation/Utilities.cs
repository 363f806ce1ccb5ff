// Stand-in for Infragistics.Win.UIAutomation.Utilities and the framework's automation event raising (vendor
// framework, not shipped here): Mono has no UI Automation, so AutomationEventSink drops raised events and
// property changes.
namespace Infragistics.Win.UIAutomation
{
	using System.Windows.Automation.Provider;
	using System.Windows.Forms;

	public static class Utilities
	{
		public static IRawElementProviderFragmentRoot GetFragmentRootFromUIElement( UIElement element )
		{
			for ( Control control = element != null ? element.Control : null; control != null; control = control.Parent )
			{
				UltraControlBase ultraControl = control as UltraControlBase;

				if ( ultraControl != null )
					return (IRawElementProviderFragmentRoot)ultraControl.RootAutomationProvider;
			}

			return null;
		}
	}

	// Mono has no UI Automation client to tell of raised events and property changes.
	public static class AutomationEventSink
	{
		public static void RaiseEvent( AutomationEventIds eventId, IRawElementProviderFragment provider )
		{
		}

		public static void RaisePropertyChanged( AutomationPropertyIds propertyId, object oldValue, object newValue, IRawElementProviderFragment provider )
		{
		}
	}
}
