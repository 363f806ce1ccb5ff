// Stand-in for Infragistics.Win.UltraWinScrollBar.ScrollBarInfo and ScrollBarLook (vendor framework,
// not shipped here): the state of one scroll bar. Value runs from Minimum to Maximum (Maximum is the
// largest value; LargeChange is the visible page, it is not subtracted as on a Windows scroll bar).
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinScrollBar
{
	public class ScrollBarInfo
	{
		#region Constructor

		public ScrollBarInfo( Orientation orientation )
		{
			this.orientation = orientation;
		}

		#endregion Constructor

		#region Orientation

		public Orientation Orientation
		{
			get { return this.orientation; }
		}

		#endregion Orientation

		#region Minimum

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

		public int SmallChange
		{
			get { return this.smallChange; }
			set { this.smallChange = Math.Max( value, 0 ); }
		}

		#endregion SmallChange

		#region LargeChange

		public int LargeChange
		{
			get { return this.largeChange; }
			set { this.largeChange = Math.Max( value, 0 ); }
		}

		#endregion LargeChange

		#region Enabled

		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		#endregion Enabled

		#region EnabledResolved

		public bool EnabledResolved
		{
			get { return this.enabled && this.maximum > this.minimum; }
		}

		#endregion EnabledResolved

		#region ValueChanged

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

	[Serializable]
	public class ScrollBarLook
	{
	}
}
