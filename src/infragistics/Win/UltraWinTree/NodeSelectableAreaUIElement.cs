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
	public class NodeSelectableAreaUIElement : NodeUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Creates a selectable area inside the specified parent element.
		/// </summary>
		public NodeSelectableAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region IsToolTipElement

		/// <summary>
		/// When set, the element ignores mouse down and does not become the hot tracking node on
		/// mouse enter.
		/// </summary>
		internal bool IsToolTipElement
		{
			get { return this.isToolTipElement; }
			set { this.isToolTipElement = value; }
		}

		#endregion IsToolTipElement

		#region BorderStyle

		/// <summary>
		/// The node's resolved border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return null != this.Node ? this.Node.BorderStyleNodeResolved : UIElementBorderStyle.None; }
		}

		#endregion BorderStyle

		#region InitAppearance

		/// <summary>
		/// Takes the node's resolved appearance (hot tracking, active, selected, expanded).
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The node resolves first, so the base call sees requestedProps as the node left them.
			if ( null != this.Node )
				this.Node.ResolveAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance

		#region DrawBorders

		/// <summary>
		/// Draws the rounded WindowsVista border of a hot tracked or selected node: BorderColor outside, BorderColor2 inside.
		/// </summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// Other nodes get no border at all from this element, because the base DrawBorders is
			// not called.
			if ( null == this.Node || !this.Node.ShouldDrawRoundedBorders( ) )
				return;

			Rectangle r = this.Rect;
			// right and bottom are the last pixels inside Rect, so a Rect at (0,0) sized 10×8
			// gives 9 and 7. The outer path cuts each corner by one pixel. The inner rectangle,
			// from 1 to 8 across, lies one pixel inside it.
			int right = r.Right - 1, bottom = r.Bottom - 1;
			using ( Pen outer = new Pen( drawParams.AppearanceData.BorderColor ), inner = new Pen( drawParams.AppearanceData.BorderColor2 ) )
			{
				drawParams.Graphics.DrawLines( outer, new Point[] { new Point( r.Left + 1, r.Top ), new Point( right - 1, r.Top ), new Point( right, r.Top + 1 ), new Point( right, bottom - 1 ),
					new Point( right - 1, bottom ), new Point( r.Left + 1, bottom ), new Point( r.Left, bottom - 1 ), new Point( r.Left, r.Top + 1 ), new Point( r.Left + 1, r.Top ) } );
				drawParams.Graphics.DrawRectangle( inner, r.Left + 1, r.Top + 1, r.Width - 3, r.Height - 3 );
			}
		}

		#endregion DrawBorders

		#region PositionChildElements

		/// <summary>
		/// Lays the node out as its CalcItemSize measured it: from the left, room for the check box glyph,
		/// the image and the left images; from the right, the right images; the text in between.
		/// </summary>
		protected override void PositionChildElements( )
		{
			// The old children are read before the field is cleared so the text element can be
			// reused. Without a tree the area is left with no children.
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			UltraTreeNode node = this.Node;
			UltraTree tree = null != node ? node.Control : null;
			if ( null == tree )
				return;

			if ( node.ShowColumnsResolved )
			{
				node.DisplayColumnSetResolved.LayoutManager.PositionCellElements( this, oldElements, this.RectInsideBorders );
				return;
			}

			Rectangle inside = this.RectInsideBorders;
			int leftImagesWidth = node.HasLeftImages ? ( tree.LeftImagesSize.Width + tree.ImagePadding ) * node.LeftImages.Count : 0;
			int rightImagesWidth = node.HasRightImages ? ( tree.RightImagesSize.Width + tree.ImagePadding ) * node.RightImages.Count : 0;

			// the text starts where CalcItemSize measured it from the left of the node's row (its textOffset)
			Rectangle textRect = new Rectangle( this.Rect.Left - node.Indentation + node.textOffset, inside.Top, node.TextWidth, inside.Height );
			// Right images end flush with the inner right edge, and each is preceded by
			// ImagePadding. Two 16-pixel images with padding 2 take 36 pixels, so with an inner
			// right of 200 this is 164 and they are drawn at 166 and 184.
			this.rightImagesLeft = inside.Right - rightImagesWidth;
			// Left images end against the text, and each is followed by ImagePadding. With the
			// text at 100 and two 16-pixel images with padding 2, this is 64 and they are drawn at
			// 64 and 82.
			this.leftImagesLeft = textRect.Left - leftImagesWidth;

			Size imageSize = node.ImageSize;
			if ( imageSize.Width > 0 )
			{
				// The image sits 3 pixels left of the left images, or of the text when there are
				// none. With leftImagesLeft 64 and a 16-pixel image it spans 45 to 61.
				int imageLeft = this.leftImagesLeft - imageSize.Width - 3;
				this.imageRect = new Rectangle( imageLeft, inside.Top + ( inside.Height - imageSize.Height ) / 2, imageSize.Width, imageSize.Height );
			}
			else
				this.imageRect = Rectangle.Empty;

			node.TextRectangle = textRect;

			NodeTextUIElement textElement = (NodeTextUIElement)UIElement.ExtractExistingElement( oldElements, typeof( NodeTextUIElement ), true );
			if ( null == textElement )
				textElement = new NodeTextUIElement( this );

			// TextRectangle keeps the unclipped rect. The element gets only the part inside the
			// borders, which is empty when the two do not overlap.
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
			UltraTreeNode node = this.Node;
			UltraTree tree = null != node ? node.Control : null;
			if ( null == tree )
				return;

			// the glyph is drawn in the middle of its rect, which touch mode makes larger
			Rectangle glyph = this.GlyphRect;
			// A 26-pixel rect holding a 13-pixel glyph puts the glyph 6 pixels in.
			Point glyphLocation = new Point( glyph.X + ( glyph.Width - GlyphInfoBase.DefaultGlyphSize.Width ) / 2, glyph.Y + ( glyph.Height - GlyphInfoBase.DefaultGlyphSize.Height ) / 2 );
			// This maps onto the VisualStyles state values: 1, plus 4 per check state, plus 3 when
			// disabled. Only the Normal and Disabled states are drawn, never hot or pressed, so
			// checked and disabled gives 8. It assumes CheckedState counts 0, 1, 2 for unchecked,
			// checked and indeterminate.
			int state = 1 + 4 * (int)node.CheckedState + ( node.EnabledResolved ? 0 : 3 );
			if ( node.IsStyleOptionButton )
				RadioButtonRenderer.DrawRadioButton( drawParams.Graphics, glyphLocation, (System.Windows.Forms.VisualStyles.RadioButtonState)state );
			else if ( node.IsStyleCheckBox )
				CheckBoxRenderer.DrawCheckBox( drawParams.Graphics, glyphLocation, (System.Windows.Forms.VisualStyles.CheckBoxState)state );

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

				// The slot advances even when an image is missing, so the others stay where the
				// layout measured them.
				left += size.Width + padding;
			}
		}

		// where the check box or option button glyph is drawn and clicked: the left of the area, vertically centred
		private Rectangle GlyphRect
		{
			get
			{
				// Callers have already checked Node and its Control for null.
				if ( !this.Node.IsStyleCheckBox && !this.Node.IsStyleOptionButton )
					return Rectangle.Empty;

				Rectangle inside = this.RectInsideBorders;
				Size size = this.Node.Control.AdjustForTouchMode( GlyphInfoBase.DefaultGlyphSize );
				return new Rectangle( inside.Left, inside.Top + ( inside.Height - size.Height ) / 2, size.Width, size.Height );
			}
		}

		#endregion DrawImage

		#region Mouse

		/// <summary>
		/// A left click activates the node and selects it (Ctrl toggles its selection, keeping the others).
		/// </summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			UltraTreeNode node = this.Node;
			UltraTree tree = null != node ? node.Control : null;
			if ( null == tree || this.isToolTipElement || e.Button != MouseButtons.Left )
				return false;

			// A click on the glyph only toggles the check state, and the node is neither activated
			// nor selected.
			if ( this.GlyphRect.Contains( e.X, e.Y ) )
				return tree.ToggleCheckBox( node );

			bool ctrl = ( Control.ModifierKeys & Keys.Control ) != 0;
			tree.ActiveNode = node;
			// Node.Control is read again after ActiveNode is set, and the node is selected only if
			// it still belongs to this tree. Without Ctrl, this node replaces the selection. With
			// Ctrl, only this node's selection flips, because Selected is read before the call.
			if ( node.Control == tree )
				tree.InternalSelectItem( node, !ctrl, !ctrl || !node.Selected );

			return true;
		}

		/// <summary>
		/// A double-click expands or collapses the node.
		/// </summary>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			if ( null != this.Node && this.Node.HasNodes )
				this.Node.Expanded = !this.Node.Expanded;
		}

		/// <summary>
		/// The node under the mouse becomes the tree's hot tracking node.
		/// </summary>
		protected override void OnMouseEnter( )
		{
			UltraTree tree = null != this.Node ? this.Node.Control : null;
			if ( null != tree && !this.isToolTipElement )
				tree.HotTrackingNode = this.Node;
		}

		/// <summary>
		/// Ends the hot tracking of the node.
		/// </summary>
		protected override void OnMouseLeave( )
		{
			UltraTree tree = null != this.Node ? this.Node.Control : null;
			// Hot tracking is cleared only when this node is still the hot one, so a leave that
			// arrives after another node took it does not undo that.
			if ( null != tree && tree.HotTrackingNode == this.Node )
				tree.HotTrackingNode = null;
		}

		#endregion Mouse

		#region Private Variables

		private bool isToolTipElement;
		private Rectangle imageRect;
		private int leftImagesLeft;
		private int rightImagesLeft;

		#endregion Private Variables
	}
}
