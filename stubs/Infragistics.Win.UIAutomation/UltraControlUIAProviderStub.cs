// Stand-in for Infragistics.Win.UIAutomation.UltraControlUIAProviderStub (vendor framework, not shipped here):
// the automation element of a control itself, the root of the control's fragment.
namespace Infragistics.Win.UIAutomation
{
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Windows.Automation;
	using System.Windows.Forms;
	using Infragistics.Win.UIAutomation.Stubs;

	public class UltraControlUIAProviderStub : FragmentUIAProviderStub
	{
		#region Constructor

		public UltraControlUIAProviderStub( Control control )
			: base( control )
		{
			lock ( RootStubs )
			{
				RootStubs.Remove( control );
				RootStubs.Add( control, this );
			}
		}

		#endregion Constructor

		#region Control

		public Control Control
		{
			get { return (Control)this.Context; }
		}

		#endregion Control

		#region FromControl

		// The root stub last created for the control, or null.
		internal static UltraControlUIAProviderStub FromControl( Control control )
		{
			UltraControlUIAProviderStub stub;

			lock ( RootStubs )
				return RootStubs.TryGetValue( control, out stub ) ? stub : null;
		}

		#endregion FromControl

		#region Overrides

		protected override string GetDefaultName()
		{
			return this.Control.AccessibleName ?? this.Control.Name;
		}

		protected override string CreateAutomationId()
		{
			return this.Control.Name;
		}

		public override Rectangle GetBoundingRectangle()
		{
			Control control = this.Control;

			if ( control.IsHandleCreated == false || control.IsDisposed || control.Visible == false )
				return Rectangle.Empty;

			return control.RectangleToScreen( control.ClientRectangle );
		}

		public override ControlType GetControlType()
		{
			return ControlType.Pane;
		}

		protected override bool GetIsEnabled()
		{
			return this.Control.Enabled;
		}

		protected override bool GetIsKeyboardFocusable()
		{
			return this.Control.CanFocus;
		}

		protected override bool GetHasKeyboardFocus()
		{
			return this.Control.Focused;
		}

		protected override Control GetMarshallingControl()
		{
			return this.Control;
		}

		#endregion Overrides

		#region Private Variables

		private static readonly ConditionalWeakTable<Control, UltraControlUIAProviderStub> RootStubs = new ConditionalWeakTable<Control, UltraControlUIAProviderStub>();

		#endregion Private Variables
	}
}
