// Stand-in for Infragistics.Win.UIElement (vendor framework, not shipped here): a rectangle of a control's
// display with child elements; the control lays the tree out, draws it and routes the mouse through it.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	public abstract class UIElement
	{
		protected UIElement( UIElement parent )
		{
			this.parent = parent;
		}

		#region Tree

		public UIElement Parent
		{
			get { return this.parent; }
		}

		public UIElementsCollection ChildElements
		{
			get
			{
				if ( null == this.childElementsCollection )
					this.childElementsCollection = new UIElementsCollection( this );

				return this.childElementsCollection;
			}
		}

		public ControlUIElementBase ControlElement
		{
			get
			{
				UIElement element = this;
				while ( null != element.parent )
					element = element.parent;

				return element as ControlUIElementBase;
			}
		}

		public Control Control
		{
			get
			{
				ControlUIElementBase controlElement = this.ControlElement;
				return null != controlElement ? controlElement.OwnerControl : null;
			}
		}

		public object PrimaryContext
		{
			get { return this.primaryContext; }
			set { this.primaryContext = value; }
		}

		public bool Enabled
		{
			get { return this.enabled && ( null == this.parent || this.parent.Enabled ); }
			set { this.enabled = value; }
		}

		internal void SetParent( UIElement parent )
		{
			this.parent = parent;
		}

		internal bool IsAncestorOrSelfOf( UIElement element )
		{
			for ( ; null != element; element = element.parent )
			{
				if ( element == this )
					return true;
			}

			return false;
		}

		#endregion Tree

		#region Rectangles

		public Rectangle Rect
		{
			get { return this.rect; }
			set
			{
				if ( value != this.rect )
				{
					this.rect = value;
					this.childElementsDirty = true;
				}
			}
		}

		public virtual Rectangle DrawingRect
		{
			get { return this.rect; }
		}

		public Rectangle RectInsideBorders
		{
			get
			{
				UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths( this.BorderStyle, this.BorderSides );
				Rectangle r = this.rect;
				return new Rectangle( r.X + widths.Left, r.Y + widths.Top,
					Math.Max( 0, r.Width - widths.Left - widths.Right ), Math.Max( 0, r.Height - widths.Top - widths.Bottom ) );
			}
		}

		#endregion Rectangles

		#region Overridable properties

		public virtual UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}

		public virtual Border3DSide BorderSides
		{
			get { return Border3DSide.All; }
		}

		protected virtual bool ClipSelf
		{
			get { return false; }
		}

		protected virtual bool DrawsFocusRect
		{
			get { return false; }
		}

		protected virtual bool WantsMouseHoverNotification
		{
			get { return false; }
		}

		public virtual ISelectableItem SelectableItem
		{
			get { return this.primaryContext as ISelectableItem; }
		}

		public virtual bool IsAccessibleElement
		{
			get { return false; }
		}

		public virtual AccessibleObject AccessibilityInstance
		{
			get { return null; }
		}

		public virtual bool IsUiaElement
		{
			get { return false; }
		}

		public virtual IRawElementProviderFragment UIAutomationProvider
		{
			get { return this.CreateUIAutomationProvider( ); }
		}

		protected virtual IRawElementProviderFragment CreateUIAutomationProvider( )
		{
			return null;
		}

		public virtual UIRole UIRole
		{
			get { return null; }
		}

		#endregion Overridable properties

		#region Child element layout

		public void DirtyChildElements( )
		{
			this.DirtyChildElements( true );
		}

		public void DirtyChildElements( bool invalidate )
		{
			this.childElementsDirty = true;
			if ( invalidate )
				this.Invalidate( );
		}

		public void VerifyChildElements( )
		{
			if ( !this.childElementsDirty )
				return;

			this.childElementsDirty = false;
			this.PositionChildElements( );
		}

		protected virtual void PositionChildElements( )
		{
		}

		public void Invalidate( )
		{
			Control control = this.Control;
			if ( null != control && !control.IsDisposed )
				control.Invalidate( this.rect );
		}

		#endregion Child element layout

		#region Finding elements

		public UIElement ElementFromPoint( Point point )
		{
			if ( !this.rect.Contains( point ) )
				return null;

			this.VerifyChildElements( );
			for ( int i = null != this.childElementsCollection ? this.childElementsCollection.Count - 1 : -1; i >= 0; i-- )
			{
				UIElement element = this.childElementsCollection[ i ].ElementFromPoint( point );
				if ( null != element )
					return element;
			}

			return this;
		}

		public virtual UIElement GetDescendant( Type type, params object[] contexts )
		{
			if ( null == this.childElementsCollection )
				return null;

			foreach ( UIElement child in this.childElementsCollection )
			{
				if ( type.IsInstanceOfType( child ) && child.HasContexts( contexts ) )
					return child;

				UIElement descendant = child.GetDescendant( type, contexts );
				if ( null != descendant )
					return descendant;
			}

			return null;
		}

		private bool HasContexts( object[] contexts )
		{
			foreach ( object context in contexts ?? new object[ 0 ] )
			{
				if ( null != context && !object.Equals( this.GetContext( context.GetType( ), true ), context ) )
					return false;
			}

			return true;
		}

		public UIElement GetAncestor( Type type )
		{
			UIElement element = this.parent;
			while ( null != element && !type.IsInstanceOfType( element ) )
				element = element.parent;

			return element;
		}

		public virtual object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != this.primaryContext && ( null == type || type.IsInstanceOfType( this.primaryContext ) ) )
				return this.primaryContext;

			return checkParentElementContexts && null != this.parent ? this.parent.GetContext( type, true ) : null;
		}

		public static UIElement ExtractExistingElement( UIElementsCollection elements, Type type, bool remove )
		{
			for ( int i = 0; null != elements && i < elements.Count; i++ )
			{
				UIElement element = elements[ i ];
				if ( element.GetType( ) == type )
				{
					if ( remove )
						elements.RemoveAt( i );

					return element;
				}
			}

			return null;
		}

		#endregion Finding elements

		#region Drawing

		public void Draw( Graphics g, Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode )
		{
			this.VerifyChildElements( );
			if ( this.rect.Width <= 0 || this.rect.Height <= 0 || !this.rect.IntersectsWith( invalidRectangle ) )
				return;

			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
			this.InitAppearance( ref appearance, ref requestedProps );

			Control control = this.Control;
			Font baseFont = null != control ? control.Font : Control.DefaultFont;
			Font createdFont = appearance.CreateFont( baseFont );
			UIElementDrawParams drawParams = new UIElementDrawParams( g, this, appearance, createdFont ?? baseFont );

			GraphicsState state = g.Save( );
			try
			{
				if ( this.ClipSelf )
					g.IntersectClip( this.rect );

				this.DrawBackColor( ref drawParams );
				this.DrawImage( ref drawParams );
				this.DrawBorders( ref drawParams );
				this.DrawForeground( ref drawParams );

				if ( null != this.childElementsCollection )
				{
					g.IntersectClip( this.rect );
					foreach ( UIElement child in this.childElementsCollection )
						child.Draw( g, invalidRectangle, doubleBuffer, alphaBlendMode );
				}

				if ( this.DrawsFocusRect )
					this.DrawFocus( ref drawParams );
			}
			finally
			{
				g.Restore( state );
				if ( null != createdFont && createdFont != baseFont )
					createdFont.Dispose( );
			}
		}

		protected virtual void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null == this.parent )
				return;

			AppearancePropFlags inherited = requestedProps & ( AppearancePropFlags.ForeColor | AppearancePropFlags.FontData );
			AppearancePropFlags others = requestedProps & ~inherited;
			this.parent.InitAppearance( ref appearance, ref inherited );
			requestedProps = others | inherited;
		}

		protected virtual void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawBackColor( this.rect );
		}

		protected virtual void DrawImage( ref UIElementDrawParams drawParams )
		{
			Image image = drawParams.AppearanceData.GetImage( null );
			if ( null == image )
				return;

			Rectangle inside = this.RectInsideBorders;
			drawParams.DrawImage( image, new Rectangle( inside.X, inside.Y + ( inside.Height - image.Height ) / 2, image.Width, image.Height ) );
		}

		protected virtual void DrawBorders( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawBorders( this.BorderStyle, this.BorderSides, this.rect );
		}

		protected virtual void DrawForeground( ref UIElementDrawParams drawParams )
		{
		}

		protected virtual void DrawFocus( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawFocusRectangle( this.RectInsideBorders );
		}

		#endregion Drawing

		#region Mouse notifications

		protected virtual bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			return false;
		}

		protected virtual bool OnMouseUp( MouseEventArgs e )
		{
			return false;
		}

		protected virtual void OnMouseMove( MouseEventArgs e )
		{
		}

		protected virtual void OnClick( )
		{
			if ( null != this.parent )
				this.parent.OnClick( );
		}

		protected virtual void OnDoubleClick( bool adjustableArea )
		{
			if ( null != this.parent )
				this.parent.OnDoubleClick( false );
		}

		protected virtual void OnMouseEnter( )
		{
		}

		protected virtual void OnMouseLeave( )
		{
		}

		protected virtual void OnMouseHover( )
		{
		}

		#endregion Mouse notifications

		#region Mouse routing (UltraControlBase)

		// Offers a mouse down to this element and then its parents until one handles it.
		internal void ProcessMouseDown( MouseEventArgs e, ref UIElement captureMouseForElement )
		{
			for ( UIElement element = this; null != element; element = element.parent )
			{
				AdjustableUIElement adjustable = element as AdjustableUIElement;
				bool adjustableArea = null != adjustable && adjustable.IsInAdjustableArea( e.Location );
				if ( element.Enabled && element.OnMouseDown( e, adjustableArea, ref captureMouseForElement ) )
					return;
			}
		}

		// Offers a mouse up to this element and then its parents until one handles it.
		internal void ProcessMouseUp( MouseEventArgs e )
		{
			for ( UIElement element = this; null != element; element = element.parent )
			{
				if ( element.Enabled && element.OnMouseUp( e ) )
					return;
			}
		}

		internal void ProcessMouseMove( MouseEventArgs e )
		{
			this.OnMouseMove( e );
		}

		internal void ProcessClick( )
		{
			this.OnClick( );
		}

		// To the first element from here up whose adjustable area holds the point, else to this one.
		internal void ProcessDoubleClick( Point point )
		{
			for ( UIElement element = this; null != element; element = element.parent )
			{
				AdjustableUIElement adjustable = element as AdjustableUIElement;
				if ( null != adjustable && adjustable.IsInAdjustableArea( point ) )
				{
					adjustable.OnDoubleClick( true );
					return;
				}
			}

			this.OnDoubleClick( false );
		}

		internal void ProcessMouseEnter( )
		{
			this.OnMouseEnter( );
		}

		internal void ProcessMouseLeave( )
		{
			this.OnMouseLeave( );
		}

		// To the first element from here up that wants hover notifications.
		internal void ProcessMouseHover( )
		{
			UIElement element = this;
			while ( null != element && !element.WantsMouseHoverNotification )
				element = element.parent;

			if ( null != element )
				element.OnMouseHover( );
		}

		#endregion Mouse routing (UltraControlBase)

		#region Private Variables

		protected UIElementsCollection childElementsCollection;

		private UIElement parent;
		private Rectangle rect;
		private object primaryContext;
		private bool enabled = true;
		private bool childElementsDirty = true;

		#endregion Private Variables
	}
}
