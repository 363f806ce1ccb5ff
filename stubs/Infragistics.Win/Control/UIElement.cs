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
	/// <summary>
	/// A rectangle of a control's display, in a tree under the control's <see cref="ControlUIElementBase"/>:
	/// positions its children, draws itself and them, and gets the mouse notifications of
	/// <see cref="UltraControlBase"/>.
	/// </summary>
	public abstract class UIElement
	{
		/// <summary>Creates an element inside the parent (null for a control's own element).</summary>
		protected UIElement( UIElement parent )
		{
			this.parent = parent;
		}

		#region Tree

		/// <summary>The element that contains this one.</summary>
		public UIElement Parent
		{
			get { return this.parent; }
		}

		/// <summary>The elements inside this one, in drawing order (the last is on top).</summary>
		public UIElementsCollection ChildElements
		{
			get
			{
				if ( null == this.childElementsCollection )
					this.childElementsCollection = new UIElementsCollection( this );

				return this.childElementsCollection;
			}
		}

		/// <summary>The control's element at the root of this tree, or null.</summary>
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

		/// <summary>The control the element is displayed in.</summary>
		public Control Control
		{
			get
			{
				ControlUIElementBase controlElement = this.ControlElement;
				return null != controlElement ? controlElement.OwnerControl : null;
			}
		}

		/// <summary>The object the element displays.</summary>
		public object PrimaryContext
		{
			get { return this.primaryContext; }
			set { this.primaryContext = value; }
		}

		/// <summary>False when this element or a parent is disabled (mouse downs and ups pass to the parent).</summary>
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

		/// <summary>The bounds in client coordinates; a new value marks the child elements dirty.</summary>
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

		/// <summary>The rectangle the element draws in.</summary>
		public virtual Rectangle DrawingRect
		{
			get { return this.rect; }
		}

		/// <summary><see cref="Rect"/> less the borders of <see cref="BorderStyle"/> on <see cref="BorderSides"/>.</summary>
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

		/// <summary>The border style (None by default).</summary>
		public virtual UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}

		/// <summary>The sides that get a border.</summary>
		public virtual Border3DSide BorderSides
		{
			get { return Border3DSide.All; }
		}

		/// <summary>True when the element's own drawing is clipped to its rect.</summary>
		protected virtual bool ClipSelf
		{
			get { return false; }
		}

		/// <summary>True when <see cref="DrawFocus"/> is called after the children are drawn.</summary>
		protected virtual bool DrawsFocusRect
		{
			get { return false; }
		}

		/// <summary>True when the element wants <see cref="OnMouseHover"/>.</summary>
		protected virtual bool WantsMouseHoverNotification
		{
			get { return false; }
		}

		/// <summary>The selectable item shown: the <see cref="PrimaryContext"/> when it is one.</summary>
		public virtual ISelectableItem SelectableItem
		{
			get { return this.primaryContext as ISelectableItem; }
		}

		/// <summary>True when the element has an accessible object.</summary>
		public virtual bool IsAccessibleElement
		{
			get { return false; }
		}

		/// <summary>The accessible object (none by default).</summary>
		public virtual AccessibleObject AccessibilityInstance
		{
			get { return null; }
		}

		/// <summary>True when the element is exposed to UI Automation.</summary>
		public virtual bool IsUiaElement
		{
			get { return false; }
		}

		/// <summary>The UI Automation provider (<see cref="CreateUIAutomationProvider"/>).</summary>
		public virtual IRawElementProviderFragment UIAutomationProvider
		{
			get { return this.CreateUIAutomationProvider( ); }
		}

		/// <summary>Creates the UI Automation provider (none by default).</summary>
		protected virtual IRawElementProviderFragment CreateUIAutomationProvider( )
		{
			return null;
		}

		/// <summary>The application styling role (none by default).</summary>
		public virtual UIRole UIRole
		{
			get { return null; }
		}

		#endregion Overridable properties

		#region Child element layout

		/// <summary>Marks the child elements dirty and invalidates the element.</summary>
		public void DirtyChildElements( )
		{
			this.DirtyChildElements( true );
		}

		/// <summary>Marks the child elements dirty; invalidates the element when asked.</summary>
		public void DirtyChildElements( bool invalidate )
		{
			this.childElementsDirty = true;
			if ( invalidate )
				this.Invalidate( );
		}

		/// <summary>Calls <see cref="PositionChildElements"/> when the child elements are dirty.</summary>
		public void VerifyChildElements( )
		{
			if ( !this.childElementsDirty )
				return;

			this.childElementsDirty = false;
			this.PositionChildElements( );
		}

		/// <summary>Creates and positions the child elements (keeps them by default).</summary>
		protected virtual void PositionChildElements( )
		{
		}

		/// <summary>Invalidates the element's rectangle in its control.</summary>
		public void Invalidate( )
		{
			Control control = this.Control;
			if ( null != control && !control.IsDisposed )
				control.Invalidate( this.rect );
		}

		#endregion Child element layout

		#region Finding elements

		/// <summary>The deepest element here that contains the point (of overlapping ones, the last drawn), or null.</summary>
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

		/// <summary>
		/// The first descendant (depth first) of the type whose contexts (<see cref="GetContext"/>, parents
		/// included) match all the given contexts.
		/// </summary>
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

		/// <summary>The nearest parent of the type, or null.</summary>
		public UIElement GetAncestor( Type type )
		{
			UIElement element = this.parent;
			while ( null != element && !type.IsInstanceOfType( element ) )
				element = element.parent;

			return element;
		}

		/// <summary>
		/// The <see cref="PrimaryContext"/> when it is of the type (any when null), else the parents' when
		/// <paramref name="checkParentElementContexts"/>.
		/// </summary>
		public virtual object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != this.primaryContext && ( null == type || type.IsInstanceOfType( this.primaryContext ) ) )
				return this.primaryContext;

			return checkParentElementContexts && null != this.parent ? this.parent.GetContext( type, true ) : null;
		}

		/// <summary>The first element of exactly the type in the collection (taken out when remove), or null.</summary>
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

		/// <summary>
		/// Draws the element where it meets the invalid rectangle: resolves its appearance
		/// (<see cref="InitAppearance"/>), draws back colour, image, borders and foreground, the children
		/// clipped to it, then the focus rectangle when <see cref="DrawsFocusRect"/>. The control is double
		/// buffered, so doubleBuffer and alphaBlendMode change nothing here.
		/// </summary>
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
			UIElementDrawParams drawParams = new UIElementDrawParams( g, this, invalidRectangle, appearance, createdFont ?? baseFont );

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

		/// <summary>
		/// Fills the requested appearance properties and clears them from requestedProps. By default the text
		/// properties (fore colour, font) come from the parent; back colours, borders and images belong to the
		/// element that sets them.
		/// </summary>
		protected virtual void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null == this.parent )
				return;

			AppearancePropFlags inherited = requestedProps & ( AppearancePropFlags.ForeColor | AppearancePropFlags.FontData );
			AppearancePropFlags others = requestedProps & ~inherited;
			this.parent.InitAppearance( ref appearance, ref inherited );
			requestedProps = others | inherited;
		}

		/// <summary>Fills the element with the resolved back colour (and gradient).</summary>
		protected virtual void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawBackColor( this.rect );
		}

		/// <summary>Draws the resolved image at the left inside the borders, vertically centred.</summary>
		protected virtual void DrawImage( ref UIElementDrawParams drawParams )
		{
			Image image = drawParams.AppearanceData.GetImage( null );
			if ( null == image )
				return;

			Rectangle inside = this.RectInsideBorders;
			drawParams.DrawImage( image, new Rectangle( inside.X, inside.Y + ( inside.Height - image.Height ) / 2, image.Width, image.Height ) );
		}

		/// <summary>Draws the border of <see cref="BorderStyle"/> on <see cref="BorderSides"/>.</summary>
		protected virtual void DrawBorders( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawBorders( this.BorderStyle, this.BorderSides, this.rect );
		}

		/// <summary>Draws the content over the background (nothing by default).</summary>
		protected virtual void DrawForeground( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>Draws the focus rectangle inside the borders.</summary>
		protected virtual void DrawFocus( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawFocusRectangle( this.RectInsideBorders );
		}

		#endregion Drawing

		#region Mouse notifications

		/// <summary>
		/// A button went down over the element (adjustableArea: in its adjustable area). Setting
		/// captureMouseForElement routes the moves and the up to that element. Returns true when handled;
		/// otherwise the parent gets it.
		/// </summary>
		protected virtual bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			return false;
		}

		/// <summary>A button went up over (or captured by) the element. Returns true when handled; otherwise the parent gets it.</summary>
		protected virtual bool OnMouseUp( MouseEventArgs e )
		{
			return false;
		}

		/// <summary>The mouse moved over (or captured by) the element.</summary>
		protected virtual void OnMouseMove( MouseEventArgs e )
		{
		}

		/// <summary>The element was clicked; by default the parent gets the click.</summary>
		protected virtual void OnClick( )
		{
			if ( null != this.parent )
				this.parent.OnClick( );
		}

		/// <summary>The element was double-clicked; by default the parent gets it.</summary>
		protected virtual void OnDoubleClick( bool adjustableArea )
		{
			if ( null != this.parent )
				this.parent.OnDoubleClick( false );
		}

		/// <summary>The mouse entered the element.</summary>
		protected virtual void OnMouseEnter( )
		{
		}

		/// <summary>The mouse left the element.</summary>
		protected virtual void OnMouseLeave( )
		{
		}

		/// <summary>The mouse rested over the element (when <see cref="WantsMouseHoverNotification"/>).</summary>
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

		/// <summary>The child elements; an element that rebuilds them may set it to null after taking the old ones.</summary>
		protected UIElementsCollection childElementsCollection;

		private UIElement parent;
		private Rectangle rect;
		private object primaryContext;
		private bool enabled = true;
		private bool childElementsDirty = true;

		#endregion Private Variables
	}
}
