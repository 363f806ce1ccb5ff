// Stand-in for Infragistics.Win.UIAutomation.UltraControlUIAProviderStub (vendor framework, not shipped here):
// the automation element of a control itself, the root of the control's fragment.
namespace Infragistics.Win.UIAutomation
{
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Windows.Automation;
	using System.Windows.Forms;
	using Infragistics.Win.UIAutomation.Stubs;

	/// <summary>
	/// The root automation element of a control.
	/// </summary>
	public class UltraControlUIAProviderStub : FragmentUIAProviderStub
	{
		#region Constructor

		/// <summary>
		/// Creates the root element of the control; it becomes the fragment root that
		/// <see cref="Utilities.GetFragmentRootFromUIElement"/> returns for the control's elements.
		/// </summary>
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

		/// <summary>
		/// The control.
		/// </summary>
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

		/// <summary>
		/// The control's AccessibleName, else its Name.
		/// </summary>
		protected override string GetDefaultName()
		{
			return this.Control.AccessibleName ?? this.Control.Name;
		}

		/// <summary>
		/// The control's Name.
		/// </summary>
		protected override string CreateAutomationId()
		{
			return this.Control.Name;
		}

		/// <summary>
		/// The control's client area on screen; empty while it has no window.
		/// </summary>
		public override Rectangle GetBoundingRectangle()
		{
			Control control = this.Control;

			if ( control.IsHandleCreated == false || control.IsDisposed || control.Visible == false )
				return Rectangle.Empty;

			return control.RectangleToScreen( control.ClientRectangle );
		}

		/// <summary>
		/// Pane, as for a plain control.
		/// </summary>
		public override ControlType GetControlType()
		{
			return ControlType.Pane;
		}

		/// <summary>
		/// Whether the control is enabled.
		/// </summary>
		protected override bool GetIsEnabled()
		{
			return this.Control.Enabled;
		}

		/// <summary>
		/// Whether the control can take the focus.
		/// </summary>
		protected override bool GetIsKeyboardFocusable()
		{
			return this.Control.CanFocus;
		}

		/// <summary>
		/// Whether the control has the focus.
		/// </summary>
		protected override bool GetHasKeyboardFocus()
		{
			return this.Control.Focused;
		}

		/// <summary>
		/// The control.
		/// </summary>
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
