// Stand-in for Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement (vendor framework, not shipped
// here): a plain scroll bar element for a ScrollBarInfo, a track with a thumb (no arrow buttons).
// A click on the track pages by LargeChange; dragging the thumb sets Value.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinScrollBar
{
	public class ScrollBarUIElement : UIElement
	{
		#region Constructor

		public ScrollBarUIElement( UIElement parent, ScrollBarInfo scrollBarInfo ) : base( parent )
		{
			this.scrollBarInfo = scrollBarInfo;
		}

		#endregion Constructor

		#region ThumbRect

		public Rectangle ThumbRect
		{
			get
			{
				Rectangle rect = this.Rect;
				int trackLength = this.TrackLength;
				int range = this.scrollBarInfo.Maximum - this.scrollBarInfo.Minimum;
				int page = Math.Max( this.scrollBarInfo.LargeChange, 1 );
				int thumbLength = range <= 0 ? trackLength : Math.Min( trackLength, Math.Max( MinThumbLength, (int)( (long)trackLength * page / ( range + page ) ) ) );
				int offset = range <= 0 ? 0 : (int)( (long)( trackLength - thumbLength ) * ( this.scrollBarInfo.Value - this.scrollBarInfo.Minimum ) / range );

				if ( this.IsVertical )
					return new Rectangle( rect.Left, rect.Top + offset, rect.Width, thumbLength );

				return new Rectangle( rect.Left + offset, rect.Top, thumbLength, rect.Height );
			}
		}

		#endregion ThumbRect

		#region DrawForeground

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			drawParams.Graphics.FillRectangle( SystemBrushes.ScrollBar, this.Rect );

			if ( this.scrollBarInfo.EnabledResolved )
				ControlPaint.DrawButton( drawParams.Graphics, this.ThumbRect, ButtonState.Normal );
		}

		#endregion DrawForeground

		#region OnMouseDown

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left || !this.scrollBarInfo.EnabledResolved )
				return true;

			Rectangle thumb = this.ThumbRect;
			int pos = this.PositionOf( e );
			int thumbStart = this.IsVertical ? thumb.Top : thumb.Left;
			int thumbEnd = this.IsVertical ? thumb.Bottom : thumb.Right;

			if ( pos < thumbStart )
				this.ScrollTo( this.scrollBarInfo.Value - this.scrollBarInfo.LargeChange );
			else if ( pos >= thumbEnd )
				this.ScrollTo( this.scrollBarInfo.Value + this.scrollBarInfo.LargeChange );
			else
			{
				this.dragOffset = pos - thumbStart;
				this.isDraggingThumb = true;
				captureMouseForElement = this;
			}

			return true;
		}

		#endregion OnMouseDown

		#region OnMouseMove

		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( !this.isDraggingThumb )
				return;

			Rectangle thumb = this.ThumbRect;
			int thumbLength = this.IsVertical ? thumb.Height : thumb.Width;
			int freeLength = this.TrackLength - thumbLength;
			if ( freeLength <= 0 )
				return;

			int trackStart = this.IsVertical ? this.Rect.Top : this.Rect.Left;
			int offset = this.PositionOf( e ) - this.dragOffset - trackStart;
			int range = this.scrollBarInfo.Maximum - this.scrollBarInfo.Minimum;

			this.ScrollTo( this.scrollBarInfo.Minimum + (int)Math.Round( (double)offset * range / freeLength ) );
		}

		#endregion OnMouseMove

		#region OnMouseUp

		protected override bool OnMouseUp( MouseEventArgs e )
		{
			this.isDraggingThumb = false;
			return true;
		}

		#endregion OnMouseUp

		#region Private Members

		private bool IsVertical
		{
			get { return this.scrollBarInfo.Orientation == Orientation.Vertical; }
		}

		private int TrackLength
		{
			get { return this.IsVertical ? this.Rect.Height : this.Rect.Width; }
		}

		private int PositionOf( MouseEventArgs e )
		{
			return this.IsVertical ? e.Y : e.X;
		}

		private void ScrollTo( int value )
		{
			int oldValue = this.scrollBarInfo.Value;
			this.scrollBarInfo.Value = value;

			if ( oldValue != this.scrollBarInfo.Value )
				this.Invalidate( );
		}

		#endregion Private Members

		#region Private Variables

		private const int MinThumbLength = 8;

		private ScrollBarInfo scrollBarInfo;
		private bool isDraggingThumb;
		private int dragOffset;

		#endregion Private Variables
	}
}
