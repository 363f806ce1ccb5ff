using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A node's expansion indicator: the tree's resolved indicator image when there is one, otherwise a
	/// box with a plus (collapsed) or minus (expanded); faded by the tree's expansion indicator alpha.
	/// A click expands or collapses the node.
	/// </summary>
	public class ExpansionIndicatorUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Creates an expansion indicator inside the specified parent element (a node's row or cell).
		/// </summary>
		public ExpansionIndicatorUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region Node

		/// <summary>
		/// The node whose indicator this is.
		/// </summary>
		public UltraTreeNode Node
		{
			get { return this.GetContext( typeof( UltraTreeNode ), true ) as UltraTreeNode; }
		}

		#endregion Node

		#region DrawForeground

		/// <summary>
		/// Draws the indicator in the node's expanded state.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraTreeNode node = this.Node;
			UltraTree tree = null != node ? node.Control : null;
			if ( null == tree )
				return;

			int alpha = Math.Min( Math.Max( tree.ExpansionIndicatorAlpha, 0 ), 255 );
			if ( alpha == 0 )
				return;

			bool expanded = node.Expanded;
			Image image;
			if ( this.isHotTracked )
				image = expanded ? tree.ExpansionIndicatorImageExpandedHotTrackedResolved : tree.ExpansionIndicatorImageCollapsedHotTrackedResolved;
			else
				image = expanded ? tree.ExpansionIndicatorImageExpandedResolved : tree.ExpansionIndicatorImageCollapsedResolved;

			Graphics g = drawParams.Graphics;
			Rectangle rect = this.Rect;

			if ( null != image )
			{
				Rectangle imageRect = new Rectangle( rect.X + ( rect.Width - image.Width ) / 2, rect.Y + ( rect.Height - image.Height ) / 2, image.Width, image.Height );
				using ( ImageAttributes attributes = new ImageAttributes( ) )
				{
					ColorMatrix matrix = new ColorMatrix( );
					matrix.Matrix33 = alpha / 255f;
					attributes.SetColorMatrix( matrix );
					g.DrawImage( image, imageRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes );
				}

				return;
			}

			Rectangle box = new Rectangle( rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
			if ( box.Width < 4 || box.Height < 4 )
				return;

			using ( Brush back = new SolidBrush( Color.FromArgb( alpha, SystemColors.Window ) ) )
				g.FillRectangle( back, box );

			using ( Pen border = new Pen( Color.FromArgb( alpha, SystemColors.ControlDark ) ) )
				g.DrawRectangle( border, box );

			int cx = box.X + box.Width / 2;
			int cy = box.Y + box.Height / 2;
			int arm = Math.Max( 1, box.Width / 2 - 2 );
			using ( Pen sign = new Pen( Color.FromArgb( alpha, drawParams.TextColor ) ) )
			{
				g.DrawLine( sign, cx - arm, cy, cx + arm, cy );
				if ( !expanded )
					g.DrawLine( sign, cx, cy - arm, cx, cy + arm );
			}
		}

		#endregion DrawForeground

		#region Mouse

		/// <summary>
		/// A left click expands or collapses the node.
		/// </summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			UltraTreeNode node = this.Node;
			if ( null == node || e.Button != MouseButtons.Left )
				return false;

			node.Expanded = !node.Expanded;
			return true;
		}

		/// <summary>
		/// Shows the hot tracked indicator.
		/// </summary>
		protected override void OnMouseEnter( )
		{
			this.isHotTracked = true;
			this.Invalidate( );
		}

		/// <summary>
		/// Shows the normal indicator.
		/// </summary>
		protected override void OnMouseLeave( )
		{
			this.isHotTracked = false;
			this.Invalidate( );
		}

		#endregion Mouse

		#region Private Variables

		private bool isHotTracked;

		#endregion Private Variables
	}
}
