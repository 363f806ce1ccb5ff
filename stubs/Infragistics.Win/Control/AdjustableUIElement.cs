// Stand-in for Infragistics.Win.AdjustableUIElement (vendor framework, not shipped here): an element whose
// right and/or bottom edge the user drags to resize what it shows.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract class AdjustableUIElement : UIElement
	{
		protected AdjustableUIElement( UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments )
			: base( parent )
		{
			this.supportsLeftRightAdjustments = supportsLeftRightAdjustments;
			this.supportsUpDownAdjustments = supportsUpDownAdjustments;
		}

		#region Adjustable area

		public virtual bool Adjustable
		{
			get { return true; }
		}

		public virtual bool SupportsLeftRightAdjustmentsFromPoint( Point point )
		{
			return this.supportsLeftRightAdjustments && this.Rect.Contains( point ) && point.X >= this.Rect.Right - AdjustableAreaWidth;
		}

		public virtual bool SupportsUpDownAdjustmentsFromPoint( Point point )
		{
			return this.supportsUpDownAdjustments && this.Rect.Contains( point ) && point.Y >= this.Rect.Bottom - AdjustableAreaWidth;
		}

		public virtual Cursor GetAdjustableCursor( Point point )
		{
			bool leftRight = this.SupportsLeftRightAdjustmentsFromPoint( point );
			bool upDown = this.SupportsUpDownAdjustmentsFromPoint( point );
			if ( leftRight && upDown )
				return Cursors.SizeNWSE;

			return leftRight ? Cursors.SizeWE : ( upDown ? Cursors.SizeNS : null );
		}

		internal bool IsInAdjustableArea( Point point )
		{
			return this.Adjustable && ( this.SupportsLeftRightAdjustmentsFromPoint( point ) || this.SupportsUpDownAdjustmentsFromPoint( point ) );
		}

		#endregion Adjustable area

		#region Adjustment

		public virtual void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			range = new UIElementAdjustmentRangeParams( );
			range.maxDeltaLeft = Math.Max( 0, this.Rect.Width - 1 );
			range.maxDeltaRight = int.MaxValue;
			range.maxDeltaUp = Math.Max( 0, this.Rect.Height - 1 );
			range.maxDeltaDown = int.MaxValue;
		}

		protected virtual bool CanStartAdjustment( MouseEventArgs e )
		{
			return e.Button == MouseButtons.Left;
		}

		protected virtual void OnNewDeltaX( int newDeltaX )
		{
		}

		protected virtual void OnNewDeltaY( int newDeltaY )
		{
		}

		public virtual void ApplyAdjustment( Point delta )
		{
		}

		public virtual void OnElementAdjustmentAborted( )
		{
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( !adjustableArea || !this.CanStartAdjustment( e ) )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			this.dragStart = e.Location;
			this.dragDelta = Point.Empty;
			this.dragLeftRight = this.SupportsLeftRightAdjustmentsFromPoint( e.Location );
			this.dragUpDown = this.SupportsUpDownAdjustmentsFromPoint( e.Location );
			this.GetAdjustmentRange( e.Location, out this.dragRange );
			this.isAdjusting = true;
			captureMouseForElement = this;
			return true;
		}

		#endregion Adjustment

		#region Drag (UltraControlBase)

		internal bool IsAdjusting
		{
			get { return this.isAdjusting; }
		}

		// The captured mouse moved: report the deltas that changed, kept within the range.
		internal void ProcessAdjustmentDrag( Point point )
		{
			int deltaX = Math.Max( -this.dragRange.maxDeltaLeft, Math.Min( this.dragRange.maxDeltaRight, point.X - this.dragStart.X ) );
			if ( this.dragLeftRight && deltaX != this.dragDelta.X )
			{
				this.dragDelta.X = deltaX;
				this.OnNewDeltaX( deltaX );
			}

			int deltaY = Math.Max( -this.dragRange.maxDeltaUp, Math.Min( this.dragRange.maxDeltaDown, point.Y - this.dragStart.Y ) );
			if ( this.dragUpDown && deltaY != this.dragDelta.Y )
			{
				this.dragDelta.Y = deltaY;
				this.OnNewDeltaY( deltaY );
			}
		}

		// Ends the drag: applies a non-zero delta, otherwise (or when aborted) reports the abort.
		internal void EndAdjustment( bool apply )
		{
			this.isAdjusting = false;
			if ( apply && this.dragDelta != Point.Empty )
				this.ApplyAdjustment( this.dragDelta );
			else
				this.OnElementAdjustmentAborted( );
		}

		#endregion Drag (UltraControlBase)

		#region Private Variables

		// Width of the strip along the right/bottom edge where a drag starts.
		private const int AdjustableAreaWidth = 4;

		private bool supportsLeftRightAdjustments;
		private bool supportsUpDownAdjustments;
		private bool isAdjusting;
		private bool dragLeftRight;
		private bool dragUpDown;
		private Point dragStart;
		private Point dragDelta;
		private UIElementAdjustmentRangeParams dragRange;

		#endregion Private Variables
	}
}
