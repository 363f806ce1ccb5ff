using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The part of a node's row that selects the node: it draws the node's resolved appearance (back colour,
	/// border), its image and left and right images, and holds the <see cref="NodeTextUIElement"/>.
	/// A click activates and selects the node; a double-click expands or collapses it.
	/// </summary>
	public class NodeSelectableAreaUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Creates a selectable area inside the specified parent element.
		/// </summary>
		public NodeSelectableAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region Node

		/// <summary>
		/// The node the element shows.
		/// </summary>
		public UltraTreeNode Node
		{
			get { return this.node; }
		}

		#endregion Node

		#region IsToolTipElement

		internal bool IsToolTipElement
		{
			get { return this.isToolTipElement; }
			set { this.isToolTipElement = value; }
		}

		#endregion IsToolTipElement

		#region InitializeNode

		internal void InitializeNode( UltraTreeNode node )
		{
			this.node = node;
			this.PrimaryContext = node;
			this.DirtyChildElements( false );
		}

		#endregion InitializeNode

		#region BorderStyle

		/// <summary>
		/// The node's resolved border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return null != this.node ? this.node.BorderStyleNodeResolved : UIElementBorderStyle.None; }
		}

		#endregion BorderStyle

		#region InitAppearance

		/// <summary>
		/// Takes the node's resolved appearance (hot tracking, active, selected, expanded).
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.node )
				this.node.ResolveAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Lays the node out as its CalcItemSize measured it: from the left, room for the check box glyph,
		/// the image and the left images; from the right, the right images; the text in between.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			UltraTreeNode node = this.node;
			UltraTree tree = null != node ? node.Control : null;
			if ( null == tree )
				return;

			Rectangle inside = this.RectInsideBorders;
			int leftImagesWidth = node.HasLeftImages ? ( tree.LeftImagesSize.Width + tree.ImagePadding ) * node.LeftImages.Count : 0;
			int rightImagesWidth = node.HasRightImages ? ( tree.RightImagesSize.Width + tree.ImagePadding ) * node.RightImages.Count : 0;

			Rectangle textRect = new Rectangle( inside.Right - rightImagesWidth - node.TextWidth, inside.Top, node.TextWidth, inside.Height );
			this.rightImagesLeft = textRect.Right;
			this.leftImagesLeft = textRect.Left - leftImagesWidth;

			Size imageSize = node.ImageSize;
			if ( imageSize.Width > 0 )
			{
				int imageLeft = this.leftImagesLeft - imageSize.Width - 3;
				this.imageRect = new Rectangle( imageLeft, inside.Top + ( inside.Height - imageSize.Height ) / 2, imageSize.Width, imageSize.Height );
			}
			else
				this.imageRect = Rectangle.Empty;

			node.TextRectangle = textRect;

			NodeTextUIElement textElement = (NodeTextUIElement)UIElement.ExtractExistingElement( oldElements, typeof( NodeTextUIElement ), true );
			if ( null == textElement )
				textElement = new NodeTextUIElement( this );

			textElement.Rect = Rectangle.Intersect( textRect, inside );
			this.ChildElements.Add( textElement );
		}

		#endregion PositionChildElements

		#region DrawImage

		/// <summary>
		/// Draws the node's image and its left and right images, each vertically centred.
		/// </summary>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			UltraTreeNode node = this.node;
			UltraTree tree = null != node ? node.Control : null;
			if ( null == tree )
				return;

			Image image = this.imageRect.IsEmpty ? null : node.Image;
			if ( null != image )
				drawParams.DrawImage( image, this.imageRect );

			if ( node.HasLeftImages )
				this.DrawImages( ref drawParams, node.LeftImages, tree.LeftImagesSize, tree.ImagePadding, this.leftImagesLeft, tree.ImageList );

			if ( node.HasRightImages )
				this.DrawImages( ref drawParams, node.RightImages, tree.RightImagesSize, tree.ImagePadding, this.rightImagesLeft + tree.ImagePadding, tree.ImageList );
		}

		private void DrawImages( ref UIElementDrawParams drawParams, ImagesCollection images, Size size, int padding, int left, ImageList imageList )
		{
			Rectangle inside = this.RectInsideBorders;
			for ( int i = 0; i < images.Count; i++ )
			{
				Image image = images.GetImage( i, imageList );
				if ( null != image )
					drawParams.DrawImage( image, new Rectangle( left, inside.Top + ( inside.Height - size.Height ) / 2, size.Width, size.Height ) );

				left += size.Width + padding;
			}
		}

		#endregion DrawImage

		#region Mouse

		/// <summary>
		/// A left click activates the node and selects it (Ctrl toggles its selection, keeping the others).
		/// </summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			UltraTreeNode node = this.node;
			UltraTree tree = null != node ? node.Control : null;
			if ( null == tree || this.isToolTipElement || e.Button != MouseButtons.Left )
				return false;

			bool ctrl = ( Control.ModifierKeys & Keys.Control ) != 0;
			tree.ActiveNode = node;
			if ( node.Control == tree )
				tree.InternalSelectItem( node, !ctrl, !ctrl || !node.Selected );

			return true;
		}

		/// <summary>
		/// A double-click expands or collapses the node.
		/// </summary>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			if ( null != this.node && this.node.HasNodes )
				this.node.Expanded = !this.node.Expanded;
		}

		/// <summary>
		/// The node under the mouse becomes the tree's hot tracking node.
		/// </summary>
		protected override void OnMouseEnter( )
		{
			UltraTree tree = null != this.node ? this.node.Control : null;
			if ( null != tree && !this.isToolTipElement )
				tree.HotTrackingNode = this.node;
		}

		/// <summary>
		/// Ends the hot tracking of the node.
		/// </summary>
		protected override void OnMouseLeave( )
		{
			UltraTree tree = null != this.node ? this.node.Control : null;
			if ( null != tree && tree.HotTrackingNode == this.node )
				tree.HotTrackingNode = null;
		}

		#endregion Mouse

		#region Private Variables

		private UltraTreeNode node;
		private bool isToolTipElement;
		private Rectangle imageRect;
		private int leftImagesLeft;
		private int rightImagesLeft;

		#endregion Private Variables
	}
}
