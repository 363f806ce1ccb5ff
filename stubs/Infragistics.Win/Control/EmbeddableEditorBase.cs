// Stand-in for Infragistics.Win.EmbeddableEditorBase and EditorWithText (vendor framework, not shipped here):
// an editor that a control embeds to show its owner's values; EditorWithText shows them as text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract class EmbeddableEditorBase
	{
		#region GetEmbeddableElementType

		public abstract Type GetEmbeddableElementType( );

		#endregion GetEmbeddableElementType

		#region GetEmbeddableElement

		public abstract EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawAsActive, EmbeddableUIElementBase previousElement );

		#endregion GetEmbeddableElement

		#region GetSize

		public abstract Size GetSize( EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool isEditing, int maxWidth );

		#endregion GetSize
	}

	public class EditorWithText : EmbeddableEditorBase
	{
		#region GetEmbeddableElementType

		/// <summary>
		/// This stub creates and reuses plain EmbeddableUIElementBase elements, where the library's
		/// EditorWithText uses its own EditorWithTextUIElement type.
		/// </summary>
		public override Type GetEmbeddableElementType( )
		{
			return typeof( EmbeddableUIElementBase );
		}

		#endregion GetEmbeddableElementType

		#region GetEmbeddableElement

		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawAsActive, EmbeddableUIElementBase previousElement )
		{
			if ( null != previousElement && previousElement.GetType( ) == this.GetEmbeddableElementType( ) )
			{
				previousElement.Initialize( owner, this, ownerContext );
				return previousElement;
			}

			return new EmbeddableUIElementBase( parentElement, owner, this, ownerContext );
		}

		#endregion GetEmbeddableElement

		#region GetSize

		public override Size GetSize( EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool isEditing, int maxWidth )
		{
			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
			owner.ResolveAppearance( ownerContext, ref appearance, ref requestedProps );
			Control control = owner.GetControl( ownerContext );
			Size size = MeasureText( control, owner.GetText( ownerContext ), ref appearance, maxWidth - 2 * TextPadding );
			return new Size( size.Width + 2 * TextPadding, size.Height + 2 * TextPadding );
		}

		#endregion GetSize

		#region MeasureText

		// The size of text in the control's font with the appearance's font settings (one line high when
		// empty), wrapped at maxWidth when that is positive.
		internal static Size MeasureText( Control control, string text, ref AppearanceData appearance, int maxWidth )
		{
			Font baseFont = null != control ? control.Font : Control.DefaultFont;
			Font createdFont = appearance.CreateFont( baseFont );
			Font font = createdFont ?? baseFont;
			Graphics g = DrawUtility.GetCachedGraphics( control );
			try
			{
				GdiDrawStringFlags flags = DrawUtility.GetGdiDrawStringFlags( control );
				SizeF size = maxWidth > 0 ? DrawUtility.MeasureString( g, text, font, maxWidth, flags ) : DrawUtility.MeasureString( g, text, font, flags );
				return new Size( (int)Math.Ceiling( size.Width ), Math.Max( (int)Math.Ceiling( size.Height ), font.Height ) );
			}
			finally
			{
				DrawUtility.ReleaseCachedGraphics( g );
				if ( null != createdFont && createdFont != baseFont )
					createdFont.Dispose( );
			}
		}

		#endregion MeasureText

		#region Private Variables

		// Space around the text inside the element.
		internal const int TextPadding = 1;

		#endregion Private Variables
	}
}
