// Stand-in for Infragistics.Win.DropDownManager (vendor framework, not shipped here): the drop-down control
// that an owner control has open.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static class DropDownManager
	{
		public static Control GetCurrentDropDownControl( Control owner )
		{
			Control dropDown;
			return null != owner && dropDowns.TryGetValue( owner, out dropDown ) ? dropDown : null;
		}

		public static void CloseDropDown( Control owner )
		{
			Control dropDown = GetCurrentDropDownControl( owner );
			if ( null == dropDown )
				return;

			dropDowns.Remove( owner );
			if ( !dropDown.IsDisposed )
				dropDown.Hide( );
		}

		#region Private Variables

		private static readonly Dictionary<Control, Control> dropDowns = new Dictionary<Control, Control>( );

		#endregion Private Variables
	}
}
