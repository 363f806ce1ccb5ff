using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The row of one node: the expansion indicator in the node's indent, then the node's
	/// <see cref="NodeSelectableAreaUIElement"/> (images and text).
	/// </summary>
	public class TreeNodeUIElement : NodeUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Creates a row element inside the specified parent element.
		/// </summary>
		public TreeNodeUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region PositionChildElements

		/// <summary>
		/// Places the node at its OverallLeft (less the horizontal scroll position): the expansion indicator
		/// centred in the node's Indentation, then the selectable area over the rest of the node's width.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			UltraTreeNode node = this.Node;
			UltraTree tree = null != node ? node.Control : null;
			if ( null == tree )
				return;

			Rectangle rect = this.Rect;
			int left = rect.Left + node.OverallLeft - tree.GetScrollPosition( ScrollBarType.horizontal );
			int width = node.Size.Width;
			int indent = node.Indentation;

			if ( indent > 0 && node.HasExpansionIndicator )
			{
				Size size = tree.ExpansionIndicatorSizeResolved;
				ExpansionIndicatorUIElement indicator = (ExpansionIndicatorUIElement)UIElement.ExtractExistingElement( oldElements, typeof( ExpansionIndicatorUIElement ), true );
				if ( null == indicator )
					indicator = new ExpansionIndicatorUIElement( this );

				indicator.Rect = new Rectangle( left + ( indent - size.Width ) / 2, rect.Top + ( rect.Height - size.Height ) / 2, size.Width, size.Height );
				this.ChildElements.Add( indicator );
				tree.AddExpansionIndicatorToAnimationListIfNeeded( indicator );
			}

			NodeSelectableAreaUIElement selectableArea = (NodeSelectableAreaUIElement)UIElement.ExtractExistingElement( oldElements, typeof( NodeSelectableAreaUIElement ), true );
			if ( null == selectableArea )
				selectableArea = new NodeSelectableAreaUIElement( this );

			selectableArea.InitializeNode( node );
			selectableArea.Rect = new Rectangle( left + indent, rect.Top, Math.Max( 0, width - indent ), rect.Height );
			this.ChildElements.Add( selectableArea );
		}

		#endregion PositionChildElements
	}
}
