// Stand-in for Infragistics.Win.EmbeddableUIElementBase (vendor framework, not shipped here): the element an
// embeddable editor puts in its owner's display; it draws the owner's value as text.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	public class EmbeddableUIElementBase : UIElement
	{
		#region Constructor

		public EmbeddableUIElementBase( UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext )
			: base( parentElement )
		{
			this.Initialize( owner, editor, ownerContext );
		}

		internal void Initialize( EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext )
		{
			this.owner = owner;
			this.editor = editor;
			this.ownerContext = ownerContext;
		}

		#endregion Constructor

		#region Properties

		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
		}

		public EmbeddableEditorOwnerBase Owner
		{
			get { return this.owner; }
		}

		public bool IsDataFullyVisible
		{
			get
			{
				AppearanceData appearance = new AppearanceData( );
				AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
				this.InitAppearance( ref appearance, ref requestedProps );
				Rectangle textRect = this.TextRect;
				Size size = EditorWithText.MeasureText( this.Control, this.owner.GetText( this.ownerContext ), ref appearance, 0 );
				return size.Width <= textRect.Width && size.Height <= textRect.Height;
			}
		}

		private Rectangle TextRect
		{
			get
			{
				Rectangle r = this.RectInsideBorders;
				r.Inflate( -EditorWithText.TextPadding, -EditorWithText.TextPadding );
				return r;
			}
		}

		#endregion Properties

		#region InitAppearance

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.owner.ResolveAppearance( this.ownerContext, ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance

		#region DrawForeground

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawString( this.TextRect, this.owner.GetText( this.ownerContext ), false );
		}

		#endregion DrawForeground

		#region Private Variables

		private EmbeddableEditorOwnerBase owner;
		private EmbeddableEditorBase editor;
		private object ownerContext;

		#endregion Private Variables
	}
}
