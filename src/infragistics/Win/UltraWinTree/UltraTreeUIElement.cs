using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The tree's main UI element: it fills the control with the tree's back colour and holds the
	/// NodeClientAreaUIElement, which shows the nodes in the viewable area.
	/// </summary>
	public class UltraTreeUIElement : ControlUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Creates the main element of the given tree.
		/// </summary>
		public UltraTreeUIElement( UltraTree tree ) : base( tree )
		{
			this.tree = tree;
		}

		#endregion Constructor

		#region PositionChildElements

		/// <summary>
		/// Places the node client area over the tree's viewable area.
		/// </summary>
		protected override void PositionChildElements( )
		{
			NodeClientAreaUIElement clientArea = (NodeClientAreaUIElement)UIElement.ExtractExistingElement( this.ChildElements, typeof( NodeClientAreaUIElement ), true );

			if ( null == clientArea )
				clientArea = new NodeClientAreaUIElement( this );

			this.ChildElements.Clear( );

			clientArea.Rect = this.tree.ViewableArea;
			clientArea.DirtyChildElements( false );
			this.ChildElements.Add( clientArea );
			this.tree.ScrollbarControl.AddElements( this );
		}

		#endregion PositionChildElements

		protected override bool WantsMouseHoverNotification
		{
			get { return true; }
		}

		protected override void OnMouseHover( )
		{
			this.tree.ShowNodeToolTip( );
		}

		#region InitAppearance

		/// <summary>
		/// The tree's BackColor and ForeColor are the defaults of every element in it.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = this.tree.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = this.tree.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		#endregion InitAppearance

		#region Private Variables

		private UltraTree tree;

		#endregion Private Variables
	}
}
