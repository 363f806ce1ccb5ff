// Stand-in for Infragistics.Win.UIAutomation.Utilities and the framework's automation event raising (vendor
// framework, not shipped here): Mono has no UI Automation, so raised events and property changes are recorded
// in AutomationEventSink, where a caller (a test) can read them.
namespace Infragistics.Win.UIAutomation
{
	using System.Collections.Generic;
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

	public class AutomationEventRecord
	{
		internal AutomationEventRecord( AutomationEventIds eventId, AutomationPropertyIds propertyId, object oldValue, object newValue, IRawElementProviderFragment provider )
		{
			this.EventId = eventId;
			this.PropertyId = propertyId;
			this.OldValue = oldValue;
			this.NewValue = newValue;
			this.Provider = provider;
		}

		public AutomationEventIds EventId { get; private set; }

		public AutomationPropertyIds PropertyId { get; private set; }

		public object OldValue { get; private set; }

		public object NewValue { get; private set; }

		public IRawElementProviderFragment Provider { get; private set; }
	}

	public static class AutomationEventSink
	{
		public static void RaiseEvent( AutomationEventIds eventId, IRawElementProviderFragment provider )
		{
			Add( new AutomationEventRecord( eventId, 0, null, null, provider ) );
		}

		public static void RaisePropertyChanged( AutomationPropertyIds propertyId, object oldValue, object newValue, IRawElementProviderFragment provider )
		{
			Add( new AutomationEventRecord( AutomationEventIds.AutomationPropertyChanged, propertyId, oldValue, newValue, provider ) );
		}

		public static AutomationEventRecord[] GetEvents()
		{
			lock ( events )
				return events.ToArray();
		}

		public static void Clear()
		{
			lock ( events )
				events.Clear();
		}

		private static void Add( AutomationEventRecord record )
		{
			lock ( events )
				events.Add( record );
		}

		private static readonly List<AutomationEventRecord> events = new List<AutomationEventRecord>();
	}
}
