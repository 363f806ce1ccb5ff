// Stand-in for Infragistics.Win.ControlUIElementBase (vendor framework, not shipped here): the element at the
// root of a control's element tree; it gives the control's colours and the touch metrics.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public class ControlUIElementBase : UIElement
	{
		public ControlUIElementBase( Control control ) : base( null )
		{
			this.control = control;
		}

		internal Control OwnerControl
		{
			get { return this.control; }
		}

		// The control's element is the root of its automation fragment.
		protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider( )
		{
			return UIAutomation.Utilities.GetFragmentRootFromUIElement( this );
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
				appearance.BackColor = this.control.BackColor;

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
				appearance.ForeColor = this.control.Enabled ? this.control.ForeColor : SystemColors.GrayText;

			requestedProps &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor );
		}

		#region Touch metrics

		public bool AreTouchMetricsEnabled
		{
			get
			{
				UltraControlBase ultraControl = this.control as UltraControlBase;
				return null != ultraControl && null != ultraControl.TouchProvider;
			}
		}

		public int AdjustForTouchMode( int extent, bool adjustByWidth, int padding )
		{
			return ( this.AreTouchMetricsEnabled ? Math.Max( extent, TouchMinimumExtent ) : extent ) + padding;
		}

		public Size AdjustForTouchMode( Size size )
		{
			return new Size( this.AdjustForTouchMode( size.Width, true, 0 ), this.AdjustForTouchMode( size.Height, false, 0 ) );
		}

		#endregion Touch metrics

		#region Private Variables

		// What touch mode makes glyphs, indents and item heights at least, so that a finger can hit them; an
		// extent that is adjusted again (a node's size, made of adjusted parts) stays as it is.
		private const int TouchMinimumExtent = 24;

		private Control control;

		#endregion Private Variables
	}
}
