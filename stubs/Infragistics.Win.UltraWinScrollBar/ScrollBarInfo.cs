// Stand-in for Infragistics.Win.UltraWinScrollBar.ScrollBarInfo and ScrollBarLook (vendor framework,
// not shipped here): the state of one scroll bar. Value runs from Minimum to Maximum (Maximum is the
// largest value; LargeChange is the visible page, it is not subtracted as on a Windows scroll bar).
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// The range, position and steps of a scroll bar.
	/// </summary>
	public class ScrollBarInfo
	{
		#region Constructor

		/// <summary>
		/// Creates a scroll bar of the given orientation with the range 0 to 0.
		/// </summary>
		public ScrollBarInfo( Orientation orientation )
		{
			this.orientation = orientation;
		}

		#endregion Constructor

		#region Orientation

		/// <summary>
		/// Whether the scroll bar is horizontal or vertical.
		/// </summary>
		public Orientation Orientation
		{
			get { return this.orientation; }
		}

		#endregion Orientation

		#region Minimum

		/// <summary>
		/// The smallest value.
		/// </summary>
		public int Minimum
		{
			get { return this.minimum; }
			set
			{
				this.minimum = value;
				this.maximum = Math.Max( this.maximum, value );
				this.Value = this.value;
			}
		}

		#endregion Minimum

		#region Maximum

		/// <summary>
		/// The largest value.
		/// </summary>
		public int Maximum
		{
			get { return this.maximum; }
			set
			{
				this.maximum = value;
				this.minimum = Math.Min( this.minimum, value );
				this.Value = this.value;
			}
		}

		#endregion Maximum

		#region Value

		/// <summary>
		/// The position, kept within Minimum and Maximum; raises ValueChanged when it changes.
		/// </summary>
		public int Value
		{
			get { return this.value; }
			set
			{
				int newValue = Math.Min( Math.Max( value, this.minimum ), this.maximum );
				if ( newValue == this.value )
					return;

				this.value = newValue;

				if ( null != this.ValueChanged )
					this.ValueChanged( this, EventArgs.Empty );
			}
		}

		#endregion Value

		#region SmallChange

		/// <summary>
		/// The step of a line scroll.
		/// </summary>
		public int SmallChange
		{
			get { return this.smallChange; }
			set { this.smallChange = Math.Max( value, 0 ); }
		}

		#endregion SmallChange

		#region LargeChange

		/// <summary>
		/// The step of a page scroll: the visible extent in scroll units.
		/// </summary>
		public int LargeChange
		{
			get { return this.largeChange; }
			set { this.largeChange = Math.Max( value, 0 ); }
		}

		#endregion LargeChange

		#region Enabled

		/// <summary>
		/// Whether the scroll bar is enabled by its owner.
		/// </summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		#endregion Enabled

		#region EnabledResolved

		/// <summary>
		/// Whether the scroll bar can scroll: enabled and with a range to scroll through.
		/// </summary>
		public bool EnabledResolved
		{
			get { return this.enabled && this.maximum > this.minimum; }
		}

		#endregion EnabledResolved

		#region ValueChanged

		/// <summary>
		/// Raised after Value changes.
		/// </summary>
		public event EventHandler ValueChanged;

		#endregion ValueChanged

		#region Private Variables

		private Orientation orientation;
		private int minimum;
		private int maximum;
		private int value;
		private int smallChange = 1;
		private int largeChange = 10;
		private bool enabled = true;

		#endregion Private Variables
	}

	/// <summary>
	/// The look of the control's scroll bars, kept with the control's saved settings. The scroll bars
	/// here are drawn in the system colours, so it holds no settings.
	/// </summary>
	[Serializable]
	public class ScrollBarLook
	{
	}
}
