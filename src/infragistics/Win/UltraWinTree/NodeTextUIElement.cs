using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Draws a node's text in the node's resolved font and fore colour (from its selectable area), with the
	/// focus rectangle on the active node while the tree has the focus.
	/// </summary>
	public class NodeTextUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Creates a text element inside the specified parent element.
		/// </summary>
		public NodeTextUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region Node

		/// <summary>
		/// The node whose text the element draws.
		/// </summary>
		public UltraTreeNode Node
		{
			get { return this.GetContext( typeof( UltraTreeNode ), true ) as UltraTreeNode; }
		}

		#endregion Node

		#region DrawForeground

		/// <summary>
		/// Draws the node's text.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraTreeNode node = this.Node;
			if ( null != node )
				drawParams.DrawString( this.Rect, node.TextToRender, node.MultilineResolved );
		}

		#endregion DrawForeground

		#region DrawsFocusRect

		/// <summary>
		/// True for the active node while the tree has the focus and DrawsFocusRect resolves to true.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				UltraTreeNode node = this.Node;
				UltraTree tree = null != node ? node.Control : null;
				return null != tree && tree.Focused && node.IsActive && tree.DrawsFocusRectResolved;
			}
		}

		#endregion DrawsFocusRect

		#region DrawFocus

		/// <summary>
		/// Draws the focus rectangle around the text.
		/// </summary>
		protected override void DrawFocus( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawFocusRectangle( this.Rect );
		}

		#endregion DrawFocus
	}
}
