// Stand-in for Infragistics.Win.UIAutomation.Utilities and the framework's automation event raising (vendor
// framework, not shipped here): Mono has no UI Automation, so raised events and property changes are recorded
// in AutomationEventSink, where a caller (a test) can read them.
namespace Infragistics.Win.UIAutomation
{
	using System.Collections.Generic;
	using System.Windows.Automation.Provider;
	using System.Windows.Forms;

	/// <summary>
	/// UI Automation helpers.
	/// </summary>
	public static class Utilities
	{
		/// <summary>
		/// The fragment root of the control that the element belongs to (its <see cref="UltraControlUIAProviderStub"/>),
		/// or null when the control has none.
		/// </summary>
		public static IRawElementProviderFragmentRoot GetFragmentRootFromUIElement( UIElement element )
		{
			for ( Control control = element != null ? element.Control : null; control != null; control = control.Parent )
			{
				UltraControlUIAProviderStub stub = UltraControlUIAProviderStub.FromControl( control );

				if ( stub != null )
					return (IRawElementProviderFragmentRoot)stub.Provider;
			}

			return null;
		}
	}

	/// <summary>
	/// One raised automation event; for a property change EventId is AutomationPropertyChanged.
	/// </summary>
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

		/// <summary>The event.</summary>
		public AutomationEventIds EventId { get; private set; }

		/// <summary>The changed property (0 for other events).</summary>
		public AutomationPropertyIds PropertyId { get; private set; }

		/// <summary>The property's previous value.</summary>
		public object OldValue { get; private set; }

		/// <summary>The property's new value.</summary>
		public object NewValue { get; private set; }

		/// <summary>The element the event is about (null: the control).</summary>
		public IRawElementProviderFragment Provider { get; private set; }
	}

	/// <summary>
	/// Where raised automation events go (there is no UI Automation client here).
	/// </summary>
	public static class AutomationEventSink
	{
		/// <summary>
		/// Records an automation event.
		/// </summary>
		public static void RaiseEvent( AutomationEventIds eventId, IRawElementProviderFragment provider )
		{
			Add( new AutomationEventRecord( eventId, 0, null, null, provider ) );
		}

		/// <summary>
		/// Records a property change.
		/// </summary>
		public static void RaisePropertyChanged( AutomationPropertyIds propertyId, object oldValue, object newValue, IRawElementProviderFragment provider )
		{
			Add( new AutomationEventRecord( AutomationEventIds.AutomationPropertyChanged, propertyId, oldValue, newValue, provider ) );
		}

		/// <summary>
		/// The events recorded so far, oldest first.
		/// </summary>
		public static AutomationEventRecord[] GetEvents()
		{
			lock ( events )
				return events.ToArray();
		}

		/// <summary>
		/// Forgets the recorded events.
		/// </summary>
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
