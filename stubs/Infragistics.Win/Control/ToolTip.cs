// Stand-in for Infragistics.Win.ToolTip, ToolTipBorderStyle and ToolTipImage (vendor framework, not shipped
// here): a small borderless top-most window that shows a text and/or an image at a screen position.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum ToolTipBorderStyle
	{
		Default,
		None
	}

	/// <summary>
	/// This stub has only None and Custom, while the library's ToolTipImage also offers built-in
	/// icons.
	/// </summary>
	public enum ToolTipImage
	{
		None,
		Custom
	}

	public class ToolTip
	{
		public ToolTip( Control owner )
		{
			this.owner = owner;
		}

		#region Properties

		public string ToolTipText
		{
			get { return this.toolTipText; }
			set { this.toolTipText = value; }
		}

		public ToolTipImage ToolTipImage
		{
			get { return this.toolTipImage; }
			set { this.toolTipImage = value; }
		}

		public Image CustomToolTipImage
		{
			get { return this.customToolTipImage; }
			set { this.customToolTipImage = value; }
		}

		public ToolTipBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; }
		}

		/// <summary>
		/// This value is stored but never read in this stub, so app styling has no effect here,
		/// unlike the library's tooltip.
		/// </summary>
		public bool UseAppStyling
		{
			get { return this.useAppStyling; }
			set { this.useAppStyling = value; }
		}

		public void SetMargin( int left, int top, int right, int bottom )
		{
			this.margin = new Padding( left, top, right, bottom );
		}

		#endregion Properties

		#region Show

		public void Show( Point point )
		{
			this.ShowCore( point, this.toolTipText, null, 0, true, true, true, Rectangle.Empty, false, false );
		}

		public void Show( Rectangle rect, bool autoClose )
		{
			this.ShowCore( rect.Location, this.toolTipText, null, 0, autoClose, true, true, Rectangle.Empty, false, false );
		}

		public void Show( Rectangle rect, int maxWidth, bool autoClose, bool constrainToScreen, bool topMost, Rectangle exclusionRect, bool activate, bool displayAtCursor )
		{
			this.ShowCore( rect.Location, this.toolTipText, null, maxWidth, autoClose, constrainToScreen, topMost, exclusionRect, activate, displayAtCursor );
		}

		/// <summary>
		/// The editor argument is not used in this stub: the owner's text is shown as plain text in
		/// the font resolved from its appearance, where the library draws the value through the
		/// given editor.
		/// </summary>
		public void Show( Rectangle rect, bool autoClose, bool constrainToScreen, bool topMost, Rectangle exclusionRect, bool activate, bool displayAtCursor, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
			owner.ResolveAppearance( ownerContext, ref appearance, ref requestedProps );
			Control control = owner.GetControl( ownerContext ) ?? this.owner;
			this.ShowCore( rect.Location, owner.GetText( ownerContext ), appearance.CreateFont( control.Font ), 0, autoClose, constrainToScreen, topMost, exclusionRect, activate, displayAtCursor );
		}

		// Sizes the window to the content and shows it; createdFont (if any) belongs to the tooltip from now.
		private void ShowCore( Point location, string text, Font createdFont, int maxWidth, bool autoClose, bool constrainToScreen, bool topMost, Rectangle exclusionRect, bool activate, bool displayAtCursor )
		{
			this.Hide( );
			this.shownText = text ?? string.Empty;
			this.shownFont = createdFont;

			if ( null == this.form )
				this.form = new ToolTipForm( this );

			Size content = this.MeasureContent( maxWidth );
			int border = this.borderStyle == ToolTipBorderStyle.None ? 0 : 1;
			Rectangle bounds = new Rectangle( location, new Size(
				content.Width + this.margin.Horizontal + 2 * border,
				content.Height + this.margin.Vertical + 2 * border ) );

			if ( displayAtCursor )
				bounds.Location = new Point( Cursor.Position.X, Cursor.Position.Y + Cursor.Current.Size.Height );

			if ( !exclusionRect.IsEmpty && bounds.IntersectsWith( exclusionRect ) )
				bounds.Y = exclusionRect.Bottom;

			if ( constrainToScreen )
			{
				Rectangle area = Screen.FromRectangle( bounds ).WorkingArea;
				bounds.X = Math.Max( area.Left, Math.Min( bounds.X, area.Right - bounds.Width ) );
				bounds.Y = Math.Max( area.Top, Math.Min( bounds.Y, area.Bottom - bounds.Height ) );
			}

			this.form.TopMost = topMost;
			this.form.Bounds = bounds;
			this.form.Show( );
			this.form.Bounds = bounds;
			this.form.Invalidate( );
			if ( activate )
				this.form.Activate( );

			if ( autoClose )
			{
				if ( null == this.autoCloseTimer )
				{
					this.autoCloseTimer = new Timer( );
					this.autoCloseTimer.Interval = AutoCloseDelay;
					this.autoCloseTimer.Tick += delegate { this.Hide( ); };
				}

				this.autoCloseTimer.Start( );
			}
		}

		#endregion Show

		#region Hide

		public void Hide( )
		{
			if ( null != this.autoCloseTimer )
				this.autoCloseTimer.Stop( );

			if ( null != this.form && this.form.Visible )
				this.form.Hide( );

			if ( null != this.shownFont )
			{
				this.shownFont.Dispose( );
				this.shownFont = null;
			}
		}

		#endregion Hide

		#region Content

		private Image ShownImage
		{
			get { return this.toolTipImage == ToolTipImage.Custom ? this.customToolTipImage : null; }
		}

		private Font Font
		{
			get { return this.shownFont ?? ( null != this.owner ? this.owner.Font : Control.DefaultFont ); }
		}

		// The size of the image and the text beside it (text wrapped at maxWidth when positive).
		private Size MeasureContent( int maxWidth )
		{
			Image image = this.ShownImage;
			Size imageSize = null != image ? image.Size : Size.Empty;
			Size textSize = Size.Empty;
			if ( this.shownText.Length > 0 )
			{
				TextFormatFlags flags = TextFormatFlags.NoPrefix | ( maxWidth > 0 ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine );
				textSize = TextRenderer.MeasureText( this.shownText, this.Font, new Size( maxWidth > 0 ? maxWidth : int.MaxValue, int.MaxValue ), flags );
			}

			int gap = imageSize.Width > 0 && textSize.Width > 0 ? ImageTextGap : 0;
			return new Size( imageSize.Width + gap + textSize.Width, Math.Max( imageSize.Height, textSize.Height ) );
		}

		// Paints border, image and text into the window.
		private void Paint( Graphics g, Rectangle client )
		{
			Rectangle r = client;
			if ( this.borderStyle != ToolTipBorderStyle.None )
			{
				ControlPaint.DrawBorder( g, r, SystemColors.InfoText, ButtonBorderStyle.Solid );
				r.Inflate( -1, -1 );
			}

			r = new Rectangle( r.X + this.margin.Left, r.Y + this.margin.Top, r.Width - this.margin.Horizontal, r.Height - this.margin.Vertical );
			Image image = this.ShownImage;
			if ( null != image )
			{
				g.DrawImage( image, new Rectangle( r.X, r.Y + ( r.Height - image.Height ) / 2, image.Width, image.Height ) );
				r.X += image.Width + ImageTextGap;
				r.Width -= image.Width + ImageTextGap;
			}

			if ( this.shownText.Length > 0 )
				TextRenderer.DrawText( g, this.shownText, this.Font, r, SystemColors.InfoText, TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak | TextFormatFlags.VerticalCenter );
		}

		#endregion Content

		#region ToolTipForm

		// The tooltip window: borderless, not in the task bar, not activated when shown.
		private class ToolTipForm : Form
		{
			public ToolTipForm( ToolTip toolTip )
			{
				this.toolTip = toolTip;
				this.FormBorderStyle = FormBorderStyle.None;
				this.ShowInTaskbar = false;
				this.StartPosition = FormStartPosition.Manual;
				this.BackColor = SystemColors.Info;
				this.SetStyle( ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true );
			}

			protected override bool ShowWithoutActivation
			{
				get { return true; }
			}

			protected override void OnPaint( PaintEventArgs e )
			{
				this.toolTip.Paint( e.Graphics, this.ClientRectangle );
			}

			private ToolTip toolTip;
		}

		#endregion ToolTipForm

		#region Private Variables

		// How long an auto-closing tooltip stays up, in milliseconds.
		private const int AutoCloseDelay = 5000;
		// Space between the image and the text.
		private const int ImageTextGap = 3;

		private Control owner;
		private string toolTipText = string.Empty;
		private ToolTipImage toolTipImage;
		private Image customToolTipImage;
		private ToolTipBorderStyle borderStyle;
		private bool useAppStyling = true;
		private Padding margin = new Padding( 2 );
		private string shownText = string.Empty;
		private Font shownFont;
		private ToolTipForm form;
		private Timer autoCloseTimer;

		#endregion Private Variables
	}
}
