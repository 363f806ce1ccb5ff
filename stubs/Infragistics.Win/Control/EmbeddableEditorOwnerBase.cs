// Stand-in for Infragistics.Win.EmbeddableEditorOwnerBase (vendor framework, not shipped here): what an
// embeddable editor asks its owner (a control) about the value it shows for an owner context.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract class EmbeddableEditorOwnerBase
	{
		#region GetValue

		public abstract object GetValue( object ownerContext );

		#endregion GetValue

		#region GetControl

		public virtual Control GetControl( object ownerContext )
		{
			UIElement element = ownerContext as UIElement;
			return null != element ? element.Control : null;
		}

		#endregion GetControl

		#region ResolveAppearance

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
