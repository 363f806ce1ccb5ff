// Stand-in for Infragistics.Win.EmbeddableEditorOwnerBase (vendor framework, not shipped here): what an
// embeddable editor asks its owner (a control) about the value it shows for an owner context.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The owner of the values an <see cref="EmbeddableEditorBase"/> shows; the owner context says which one.</summary>
	public abstract class EmbeddableEditorOwnerBase
	{
		#region GetValue

		/// <summary>The value to show for the context.</summary>
		public abstract object GetValue( object ownerContext );

		#endregion GetValue

		#region GetControl

		/// <summary>The control the value shows in (its font is the base font): the context's when it is a UI element.</summary>
		public virtual Control GetControl( object ownerContext )
		{
			UIElement element = ownerContext as UIElement;
			return null != element ? element.Control : null;
		}

		#endregion GetControl

		#region ResolveAppearance

		/// <summary>Fills the requested appearance of the value for the context, clearing them from requestedProps (none by default).</summary>
		public virtual void ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		#endregion ResolveAppearance

		#region GetText

		// The value as text: empty for null and DBNull.
		internal string GetText( object ownerContext )
		{
			object value = this.GetValue( ownerContext );
			if ( null == value || value is DBNull )
				return string.Empty;

			return Convert.ToString( value, CultureInfo.CurrentCulture );
		}

		#endregion GetText
	}
}
