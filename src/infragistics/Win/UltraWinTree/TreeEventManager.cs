using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Enables and disables the tree's events by id.
	/// </summary>
	public class TreeEventManager
	{
		#region Constructor

		internal TreeEventManager( )
		{
		}

		#endregion Constructor

		#region IsEnabled / SetEnabled

		/// <summary>
		/// Returns whether the event is raised (events are enabled until disabled).
		/// </summary>
		public bool IsEnabled( TreeEventIds eventId )
		{
			return this.allEventsEnabled && !this.disabledEvents.Contains( eventId );
		}

		/// <summary>
		/// Enables or disables one event.
		/// </summary>
		public void SetEnabled( TreeEventIds eventId, bool enabled )
		{
			if ( enabled )
				this.disabledEvents.Remove( eventId );
			else
				this.disabledEvents.Add( eventId );
		}

		/// <summary>
		/// Returns or sets whether any event is raised at all.
		/// </summary>
		public bool AllEventsEnabled
		{
			get { return this.allEventsEnabled; }
			set { this.allEventsEnabled = value; }
		}

		#endregion IsEnabled / SetEnabled

		#region Private Variables

		private bool allEventsEnabled = true;
		private HashSet<TreeEventIds> disabledEvents = new HashSet<TreeEventIds>( );

		#endregion Private Variables
	}
}
