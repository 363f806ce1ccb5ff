using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The header area above a node that shows its column set's headers: one header element per visible column,
	/// side by side at the columns' widths. Clicking a header sorts by its column (Ctrl+click adds it to the sort).
	/// </summary>
	public class ColumnHeaderAreaUIElement : NodeUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Creates a header area element.
		/// </summary>
		public ColumnHeaderAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region GetHeaderElement

		internal UIElement GetHeaderElement( UltraTreeNodeColumn column )
		{
			this.VerifyChildElements( );

			foreach ( UIElement element in this.ChildElements )
			{
				ColumnHeaderUIElement header = element as ColumnHeaderUIElement;
				if ( null != header && header.Column == column )
					return header;
			}

			return null;
		}

		#endregion GetHeaderElement

		#region PositionChildElements

		/// <summary>
		/// Places one header element per visible column of the node's column set.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			UltraTreeColumnSet columnSet = null != this.Node ? this.Node.DisplayColumnSetResolved : null;
			if ( null == columnSet )
				return;

			Hashtable rects = columnSet.LayoutManager.GetHeaderRects( this.Rect );

			foreach ( UltraTreeNodeColumn column in columnSet.VisibleColumns )
			{
				ColumnHeaderUIElement header = (ColumnHeaderUIElement)ColumnSetLayoutManager.ExtractColumnElement( oldElements, typeof( ColumnHeaderUIElement ), column ) ?? new ColumnHeaderUIElement( this, column );

				header.Rect = (Rectangle)rects[ column ];
				this.ChildElements.Add( header );
			}
		}

		#endregion PositionChildElements

		#region ColumnHeaderUIElement

		/// <summary>
		/// The header of one column: its text, and an arrow for the direction when the nodes are sorted by it.
		/// </summary>
		public class ColumnHeaderUIElement : HeaderUIElementBase
		{
			#region Constructor

			internal ColumnHeaderUIElement( ColumnHeaderAreaUIElement parent, UltraTreeNodeColumn column ) : base( parent )
			{
				this.column = column;
				this.PrimaryContext = column;
			}

			#endregion Constructor

			#region Column

			/// <summary>
			/// The column of the header.
			/// </summary>
			public UltraTreeNodeColumn Column
			{
				get { return this.column; }
			}

			#endregion Column

			#region InitAppearance

			/// <summary>
			/// The column's HeaderAppearance, then the control's colours.
			/// </summary>
			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( this.column.HasHeaderAppearance )
					this.column.HeaderAppearance.MergeData( ref appearance, ref requestedProps );

				if ( AppearancePropFlags.BackColor == ( requestedProps & AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = SystemColors.Control;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( AppearancePropFlags.ForeColor == ( requestedProps & AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = SystemColors.ControlText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}

				base.InitAppearance( ref appearance, ref requestedProps );
			}

			#endregion InitAppearance

			#region DrawForeground

			/// <summary>
			/// Draws the column's text and, when the nodes are sorted by the column, an arrow up (ascending) or down (descending).
			/// </summary>
			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				Rectangle inside = this.RectInsideBorders;
				inside.Inflate( -2, 0 );

				SortType sortType = this.column.SortType;
				if ( SortType.None != sortType && inside.Width > 2 * SortArrowSize )
				{
					int x = inside.Right - SortArrowSize;
					int y = inside.Top + ( inside.Height - SortArrowSize / 2 ) / 2;
					Point[] arrow = SortType.Ascending == sortType
						? new Point[] { new Point( x, y + SortArrowSize / 2 ), new Point( x + SortArrowSize, y + SortArrowSize / 2 ), new Point( x + SortArrowSize / 2, y ) }
						: new Point[] { new Point( x, y ), new Point( x + SortArrowSize, y ), new Point( x + SortArrowSize / 2, y + SortArrowSize / 2 ) };

					using ( SolidBrush brush = new SolidBrush( drawParams.TextColor ) )
						drawParams.Graphics.FillPolygon( brush, arrow );

					inside.Width -= SortArrowSize + 2;
				}

				drawParams.DrawString( inside, this.column.Text, false );
			}

			#endregion DrawForeground

			#region OnClick

			/// <summary>
			/// Sorts by the column: ascending first, then toggling; Ctrl keeps the other sorted columns.
			/// </summary>
			protected override void OnClick( )
			{
				UltraTreeColumnSet columnSet = this.column.ColumnSet;
				if ( null == columnSet || !columnSet.Columns.Contains( this.column ) )
					return;

				SortType sortType = SortType.Ascending == this.column.SortType ? SortType.Descending : SortType.Ascending;
				bool keepOthers = Keys.Control == ( Control.ModifierKeys & Keys.Control );
				columnSet.Sort( this.column, sortType, columnSet.Control, !keepOthers );
			}

			#endregion OnClick

			#region Private Variables

			private const int SortArrowSize = 8;

			private UltraTreeNodeColumn column;

			#endregion Private Variables
		}

		#endregion ColumnHeaderUIElement
	}
}
