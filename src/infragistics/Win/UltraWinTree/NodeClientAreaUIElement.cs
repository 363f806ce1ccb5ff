using System.Drawing;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The area of the tree that shows the nodes: one <see cref="TreeNodeUIElement"/> per visible node,
	/// from the tree's TopNode down, as many as fit.
	/// </summary>
	public class NodeClientAreaUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Creates the node area inside the specified parent element.
		/// </summary>
		public NodeClientAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region Tree

		/// <summary>
		/// The tree the element belongs to.
		/// </summary>
		public UltraTree Tree
		{
			get { return this.Control as UltraTree; }
		}

		#endregion Tree

		#region PositionChildElements

		/// <summary>
		/// Stacks one row element per visible node from TopNode down, each ItemHeightResolved high,
		/// until the area is full; reuses the existing row elements.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			UltraTree tree = this.Tree;
			if ( null == tree )
				return;

			Rectangle area = this.Rect;
			int top = area.Top;

			for ( UltraTreeNode node = tree.TopNode; null != node && top < area.Bottom; node = node.NextVisibleNode )
			{
				int height = node.ItemHeightResolved;
				if ( height <= 0 )
					continue;

				if ( node.DisplaysHeaderArea )
				{
					ColumnHeaderAreaUIElement header = (ColumnHeaderAreaUIElement)UIElement.ExtractExistingElement( oldElements, typeof( ColumnHeaderAreaUIElement ), true );
					if ( null == header )
						header = new ColumnHeaderAreaUIElement( this );

					header.InitializeNode( node );
					Size size = node.DisplayColumnSetResolved.LayoutManager.PreferredHeaderSize;
					header.Rect = new Rectangle( area.Left + node.OverallLeft + node.Indentation - tree.GetScrollPosition( ScrollBarType.horizontal ), top, size.Width, size.Height );
					this.ChildElements.Add( header );
					top += size.Height;
				}

				TreeNodeUIElement nodeElement = (TreeNodeUIElement)UIElement.ExtractExistingElement( oldElements, typeof( TreeNodeUIElement ), true );
				if ( null == nodeElement )
					nodeElement = new TreeNodeUIElement( this );

				nodeElement.InitializeNode( node );
				nodeElement.Rect = new Rectangle( area.Left, top, area.Width, height );
				this.ChildElements.Add( nodeElement );

				top += height;
			}
		}

		#endregion PositionChildElements
	}
}
