// Stand-in for Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub (vendor framework, not shipped here):
// a stub describes one automation element through virtuals; its Provider implements the
// System.Windows.Automation.Provider interfaces by calling them.
namespace Infragistics.Win.UIAutomation.Stubs
{
	using System;
	using System.Drawing;
	using System.Windows.Automation;
	using System.Windows.Automation.Provider;
	using System.Windows.Forms;
	using Infragistics.Win.UIAutomation;

	public abstract class FragmentUIAProviderStub
	{
		#region Constructor

		protected FragmentUIAProviderStub( object context )
		{
			this.context = context;
		}

		#endregion Constructor

		#region Properties

		#region Context

		public object Context
		{
			get { return this.context; }
		}

		#endregion Context

		#region Name

		public string Name
		{
			get { return this.GetDefaultName(); }
		}

		#endregion Name

		#region Provider

		public IRawElementProviderFragment Provider
		{
			get
			{
				if ( this.provider == null )
					this.provider = new StubProvider( this );

				return this.provider;
			}
		}

		#endregion Provider

		#endregion Properties

		#region Methods

		#region FromProvider

		public static FragmentUIAProviderStub FromProvider( IRawElementProviderSimple provider )
		{
			StubProvider stubProvider = provider as StubProvider;

			return stubProvider != null ? stubProvider.Stub : null;
		}

		#endregion FromProvider

		#region GetAutomationId

		public string GetAutomationId()
		{
			return this.CreateAutomationId();
		}

		#endregion GetAutomationId

		#region CreateAutomationId

		protected virtual string CreateAutomationId()
		{
			return string.Empty;
		}

		#endregion CreateAutomationId

		#region GetBoundingRectangle

		public virtual Rectangle GetBoundingRectangle()
		{
			return Rectangle.Empty;
		}

		#endregion GetBoundingRectangle

		#region GetControlType

		public virtual ControlType GetControlType()
		{
			return ControlType.Custom;
		}

		#endregion GetControlType

		#region GetDefaultName

		protected virtual string GetDefaultName()
		{
			return string.Empty;
		}

		#endregion GetDefaultName

		#region GetFirstChild

		public virtual IRawElementProviderFragment GetFirstChild()
		{
			return null;
		}

		#endregion GetFirstChild

		#region GetLastChild

		public virtual IRawElementProviderFragment GetLastChild()
		{
			return null;
		}

		#endregion GetLastChild

		#region GetParent

		public virtual IRawElementProviderFragment GetParent()
		{
			return null;
		}

		#endregion GetParent

		#region NavigateChildren

		public virtual IRawElementProviderFragment NavigateChildren( FragmentUIAProviderStub childStub, bool forward )
		{
			return null;
		}

		#endregion NavigateChildren

		#region GetFragmentRoot

		public virtual IRawElementProviderFragmentRoot GetFragmentRoot()
		{
			IRawElementProviderFragment root = this.Provider;
			IRawElementProviderFragment parent = this.GetParent();

			while ( parent != null )
			{
				root = parent;

				FragmentUIAProviderStub parentStub = FromProvider( parent );
				parent = parentStub != null ? parentStub.GetParent() : parent.Navigate( NavigateDirection.Parent );
			}

			return root as IRawElementProviderFragmentRoot;
		}

		#endregion GetFragmentRoot

		#region GetIsEnabled

		protected virtual bool GetIsEnabled()
		{
			return true;
		}

		#endregion GetIsEnabled

		#region GetIsKeyboardFocusable

		protected virtual bool GetIsKeyboardFocusable()
		{
			return false;
		}

		#endregion GetIsKeyboardFocusable

		#region GetHasKeyboardFocus

		protected virtual bool GetHasKeyboardFocus()
		{
			return false;
		}

		#endregion GetHasKeyboardFocus

		#region GetMarshallingControl

		protected virtual Control GetMarshallingControl()
		{
			return null;
		}

		#endregion GetMarshallingControl

		#region GetPatternProvider

		public virtual object GetPatternProvider( AutomationPatternIds patternId )
		{
			switch ( patternId )
			{
				case AutomationPatternIds.ExpandCollapse:
					return this as IExpandCollapseProvider;
				case AutomationPatternIds.ItemContainer:
					return this as IItemContainerProvider;
				case AutomationPatternIds.ScrollItem:
					return this as IScrollItemProvider;
				case AutomationPatternIds.Toggle:
					return this as IToggleProvider;
			}

			return null;
		}

		#endregion GetPatternProvider

		#region GetPropertyValue

		// The value of an automation property, or null when the element does not support it.
		private object GetPropertyValue( AutomationPropertyIds propertyId )
		{
			switch ( propertyId )
			{
				case AutomationPropertyIds.AutomationId:
					return this.GetAutomationId();
				case AutomationPropertyIds.BoundingRectangle:
					return this.GetBoundingRectangle();
				case AutomationPropertyIds.ControlType:
					return this.GetControlType().Id;
				case AutomationPropertyIds.HasKeyboardFocus:
					return this.GetHasKeyboardFocus();
				case AutomationPropertyIds.IsEnabled:
					return this.GetIsEnabled();
				case AutomationPropertyIds.IsKeyboardFocusable:
					return this.GetIsKeyboardFocusable();
				case AutomationPropertyIds.Name:
					return this.Name;
				case AutomationPropertyIds.ExpandCollapseState:
					IExpandCollapseProvider expandCollapse = this.GetPatternProvider( AutomationPatternIds.ExpandCollapse ) as IExpandCollapseProvider;
					return expandCollapse != null ? (object)expandCollapse.ExpandCollapseState : null;
				case AutomationPropertyIds.ToggleState:
					IToggleProvider toggle = this.GetPatternProvider( AutomationPatternIds.Toggle ) as IToggleProvider;
					return toggle != null ? (object)toggle.ToggleState : null;
			}

			return null;
		}

		#endregion GetPropertyValue

		#endregion Methods

		#region StubProvider

		// The provider of a stub: every call asks the stub's virtuals, on the marshalling control's thread.
		private class StubProvider : IRawElementProviderFragmentRoot
		{
			internal StubProvider( FragmentUIAProviderStub stub )
			{
				this.Stub = stub;
			}

			internal readonly FragmentUIAProviderStub Stub;

			private object Invoke( Func<object> call )
			{
				Control control = this.Stub.GetMarshallingControl();

				if ( control != null && control.IsHandleCreated && control.InvokeRequired )
					return control.Invoke( call );

				return call();
			}

			object IRawElementProviderSimple.GetPatternProvider( int patternId )
			{
				return this.Invoke( () => this.Stub.GetPatternProvider( (AutomationPatternIds)patternId ) );
			}

			object IRawElementProviderSimple.GetPropertyValue( int propertyId )
			{
				return this.Invoke( () => this.Stub.GetPropertyValue( (AutomationPropertyIds)propertyId ) );
			}

			Rectangle IRawElementProviderFragment.BoundingRectangle
			{
				get { return (Rectangle)this.Invoke( () => this.Stub.GetBoundingRectangle() ); }
			}

			IRawElementProviderFragment IRawElementProviderFragment.Navigate( NavigateDirection direction )
			{
				return (IRawElementProviderFragment)this.Invoke( () => this.Navigate( direction ) );
			}

			private IRawElementProviderFragment Navigate( NavigateDirection direction )
			{
				switch ( direction )
				{
					case NavigateDirection.Parent:
						return this.Stub.GetParent();
					case NavigateDirection.FirstChild:
						return this.Stub.GetFirstChild();
					case NavigateDirection.LastChild:
						return this.Stub.GetLastChild();
					case NavigateDirection.NextSibling:
					case NavigateDirection.PreviousSibling:
						FragmentUIAProviderStub parentStub = FromProvider( this.Stub.GetParent() );

						if ( parentStub == null )
							return null;

						return parentStub.NavigateChildren( this.Stub, direction == NavigateDirection.NextSibling );
				}

				return null;
			}
		}

		#endregion StubProvider

		#region Private Variables

		private readonly object context;
		private StubProvider provider;

		#endregion Private Variables
	}
}
