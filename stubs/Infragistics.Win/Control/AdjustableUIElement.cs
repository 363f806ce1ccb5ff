// Stand-in for Infragistics.Win.AdjustableUIElement (vendor framework, not shipped here): an element whose
// right and/or bottom edge the user drags to resize what it shows.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An element with an adjustable area along its right edge (left-right) and/or bottom edge (up-down). A drag
	/// from there reports each new delta (<see cref="OnNewDeltaX"/>, <see cref="OnNewDeltaY"/>) within
	/// <see cref="GetAdjustmentRange"/> and ends in <see cref="ApplyAdjustment"/>, or in
	/// <see cref="OnElementAdjustmentAborted"/> when nothing moved or the capture was lost.
	/// </summary>
	public abstract class AdjustableUIElement : UIElement
	{
		/// <summary>Creates an element that supports left-right and/or up-down adjustments.</summary>
		protected AdjustableUIElement( UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments )
			: base( parent )
		{
			this.supportsLeftRightAdjustments = supportsLeftRightAdjustments;
			this.supportsUpDownAdjustments = supportsUpDownAdjustments;
		}

		#region Adjustable area

		/// <summary>True when the element can be adjusted now.</summary>
		public virtual bool Adjustable
		{
			get { return true; }
		}

		/// <summary>True when the point (client coordinates) is in the strip along the right edge of a left-right element.</summary>
		public virtual bool SupportsLeftRightAdjustmentsFromPoint( Point point )
		{
			return this.supportsLeftRightAdjustments && this.Rect.Contains( point ) && point.X >= this.Rect.Right - AdjustableAreaWidth;
		}

		/// <summary>True when the point (client coordinates) is in the strip along the bottom edge of an up-down element.</summary>
		public virtual bool SupportsUpDownAdjustmentsFromPoint( Point point )
		{
			return this.supportsUpDownAdjustments && this.Rect.Contains( point ) && point.Y >= this.Rect.Bottom - AdjustableAreaWidth;
		}

		/// <summary>The cursor over the adjustable area at the point (null outside it).</summary>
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

		/// <summary>How far the edges may move: by default down to one pixel and out without limit.</summary>
		public virtual void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			range = new UIElementAdjustmentRangeParams( );
			range.maxDeltaLeft = Math.Max( 0, this.Rect.Width - 1 );
			range.maxDeltaRight = int.MaxValue;
			range.maxDeltaUp = Math.Max( 0, this.Rect.Height - 1 );
			range.maxDeltaDown = int.MaxValue;
		}

		/// <summary>True when a drag may start with this mouse down (the left button by default).</summary>
		protected virtual bool CanStartAdjustment( MouseEventArgs e )
		{
			return e.Button == MouseButtons.Left;
		}

		/// <summary>The horizontal drag distance changed.</summary>
		protected virtual void OnNewDeltaX( int newDeltaX )
		{
		}

		/// <summary>The vertical drag distance changed.</summary>
		protected virtual void OnNewDeltaY( int newDeltaY )
		{
		}

		/// <summary>The drag ended at this delta from its start: apply it.</summary>
		public virtual void ApplyAdjustment( Point delta )
		{
		}

		/// <summary>The drag ended without an adjustment.</summary>
		public virtual void OnElementAdjustmentAborted( )
		{
		}

		/// <summary>Starts a drag (capturing the mouse) on a mouse down in the adjustable area when <see cref="CanStartAdjustment"/>.</summary>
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
