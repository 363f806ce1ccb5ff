using System.Drawing;
using System.Windows.Automation;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Static helpers of the tree.
	/// </summary>
	internal static class TreeUtils
	{
		#region GetCachedGraphics

		/// <summary>
		/// Returns a graphics object for measuring in the tree; pass it to ReleaseCachedGraphics when done.
		/// </summary>
		internal static Graphics GetCachedGraphics( UltraTree tree )
		{
			if ( null != tree )
				return tree.GetCachedGraphics( );

			return DrawUtility.GetCachedGraphics( null );
		}

		#endregion GetCachedGraphics

		#region ReleaseCachedGraphics

		/// <summary>
		/// Releases a graphics object that GetCachedGraphics returned.
		/// </summary>
		internal static void ReleaseCachedGraphics( UltraTree tree, Graphics g )
		{
			if ( null != tree )
				tree.ReleaseCachedGraphics( g );
			else
				DrawUtility.ReleaseCachedGraphics( g );
		}

		#endregion ReleaseCachedGraphics

		#region GetToggleState

		/// <summary>
		/// Converts a check state to the UI Automation toggle state.
		/// </summary>
		internal static ToggleState GetToggleState( CheckState checkState )
		{
			switch ( checkState )
			{
				case CheckState.Checked:
					return ToggleState.On;
				case CheckState.Indeterminate:
					return ToggleState.Indeterminate;
				default:
					return ToggleState.Off;
			}
		}

		#endregion GetToggleState
	}
}
