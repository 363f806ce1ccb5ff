/*
 * Tests for how nodes are laid out and painted. They cover row stacking and indent, expansion
 * indicators and clicks on them, scrolling and the top node, the Windows Vista style, activation
 * when the active node is hidden, indicator fading, text clipping, canceled expansion and
 * BeginUpdate. Most steps pump messages with Application.DoEvents so rectangles come from a real
 * layout. Pixel checks compare the strings built by Shot.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Infragistics.Win.UltraWinTree.Tests.TestForm;

namespace Infragistics.Win.UltraWinTree.Tests
{
	public class DisplayTests
	{
		/// <summary>
		/// presses and releases 4 pixels inside the element's top-left corner, raises OnClick, then
		/// pumps so the result is laid out
		/// </summary>
		static void Click( UltraTree tree, UIElement element )
		{
			Point p = element.Rect.Location;
			MouseEventArgs m = new MouseEventArgs( MouseButtons.Left, 1, p.X + 4, p.Y + 4, 0 );
			Mouse( tree, "OnMouseDown", m );
			Mouse( tree, "OnMouseUp", m );
			Mouse( tree, "OnClick", System.EventArgs.Empty );
			Application.DoEvents();
		}

		/// <summary>
		/// returns A, its children 1 and 2, and root B; expand decides whether A starts open
		/// </summary>
		static UltraTreeNode[] Fill( TestForm f, bool expand )
		{
			UltraTreeNode a = f.Tree.Nodes.Add( "a", "A" );
			UltraTreeNode[] n = { a, a.Nodes.Add( "1", "1" ), a.Nodes.Add( "2", "2" ), f.Tree.Nodes.Add( "b", "B" ) };
			a.Expanded = expand;
			Application.DoEvents();
			return n;
		}

		static string Shot( UltraTree tree, Rectangle r )
		{
			Bitmap all = TestForm.Shot( tree );
			// samples a 9 × 9 block from the top-left of r, with column i % 9 and row i / 9 (i =
			// 10 is pixel (1, 1)), and joins the ARGB values into one comparable string
			return string.Concat( Enumerable.Range( 0, 81 ).Select( i => all.GetPixel( r.X + i % 9, r.Y + i / 9 ).ToArgb() ) );
		}

		[Fact]
		public void NodesAreDrawnInRowsAtTheirIndent()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f, true );
				// rows touch with no gap, and a child's text sits one resolved indent to the right
				// of its parent's text
				Assert.Equal( n[ 0 ].UIElement.Rect.Bottom, n[ 1 ].UIElement.Rect.Top );
				Assert.Equal( f.Tree.IndentResolved, Part<NodeTextUIElement>( n[ 1 ] ).Rect.X - Part<NodeTextUIElement>( n[ 0 ] ).Rect.X );
				Assert.NotNull( Part<ExpansionIndicatorUIElement>( n[ 0 ] ) );
				Assert.Null( Part<ExpansionIndicatorUIElement>( n[ 1 ] ) );
			}
		}

		[Fact]
		public void NodeOverrideChangeRedraws()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f, true );
				// A's child collection gets 30 and node 1 overrides it with 40, so B starts 40 +
				// 30 = 70 below node 1's top
				n[ 0 ].Nodes.Override.ItemHeight = 30;
				n[ 1 ].Override.ItemHeight = 40;
				Application.DoEvents();
				Assert.Equal( n[ 1 ].UIElement.Rect.Top + 70, n[ 3 ].UIElement.Rect.Top );
			}
		}

		[Fact]
		public void ClickingTheIndicatorExpandsAndCollapses()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f, false );
				// B's top is saved while A is collapsed, so it can be compared after expanding and
				// collapsing again
				int top = n[ 3 ].UIElement.Rect.Top;
				Click( f.Tree, Part<ExpansionIndicatorUIElement>( n[ 0 ] ) );
				Assert.True( n[ 0 ].Expanded );
				Assert.Equal( n[ 2 ].UIElement.Rect.Bottom, n[ 3 ].UIElement.Rect.Top );
				Click( f.Tree, Part<ExpansionIndicatorUIElement>( n[ 0 ] ) );
				Assert.False( n[ 0 ].Expanded );
				Assert.Equal( top, n[ 3 ].UIElement.Rect.Top );
			}
		}

		[Fact]
		public void ClickingTextActivatesTheNode()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f, false );
				Click( f.Tree, Part<NodeTextUIElement>( n[ 3 ] ) );
				Assert.Same( n[ 3 ], f.Tree.ActiveNode );
			}
		}

		[Fact]
		public void ScrollingMovesTopNode()
		{
			// a 200 × 100 form is too short for 30 rows, so a vertical scroll bar is needed
			using ( TestForm f = new TestForm( 200, 100 ) )
			{
				for ( int i = 0; i < 30; i++ )
					f.Tree.Nodes.Add( "" + i, "N" ).Nodes.Add( "c", "C" );
				Application.DoEvents();
				VScrollBar bar = f.Tree.Controls.OfType<VScrollBar>().Single();
				int max = bar.Maximum;
				UltraTreeNode n1 = f.Tree.Nodes[ 1 ];
				n1.Toggle();
				Application.DoEvents();
				Assert.True( bar.Visible );
				// expanding N1 adds one visible row, so the bar's Maximum grows by 1
				Assert.Equal( max + 1, bar.Maximum );
				// a wheel delta of -120 is one notch down; the top node is expected to move by the
				// system's lines-per-notch setting
				Mouse( f.Tree, "OnMouseWheel", new MouseEventArgs( MouseButtons.None, 0, 5, 5, -120 ) );
				Assert.Equal( SystemInformation.MouseWheelScrollLines, f.Tree.TopNode.VisibleIndex );
				// with the top node inside N1, collapsing N1 moves the top to N1 itself
				f.Tree.TopNode = n1.Nodes[ 0 ];
				n1.Expanded = false;
				Application.DoEvents();
				Assert.Same( n1, f.Tree.TopNode );
				// removing the top node makes the node that takes its root index the new top
				n1.Remove();
				Assert.Same( f.Tree.Nodes[ 1 ], f.Tree.TopNode );
			}
		}

		[Fact]
		public void WindowsVistaIndentAndIndicators()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f, false );
				// an explicit Indent of 40 is expected to be replaced once the Windows Vista style
				// is on, and the indicator pixels are expected to change
				f.Tree.Indent = 40;
				string standard = Shot( f.Tree, Part<ExpansionIndicatorUIElement>( n[ 0 ] ).Rect );
				f.Tree.DisplayStyle = UltraTreeDisplayStyle.WindowsVista;
				Application.DoEvents();
				Assert.NotEqual( 40, f.Tree.IndentResolved );
				Assert.NotEqual( standard, Shot( f.Tree, Part<ExpansionIndicatorUIElement>( n[ 0 ] ).Rect ) );
			}
		}

		[Fact]
		public void HidingTheActiveNodeActivatesTheNextOne()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f, true );
				// hiding the active node passes activation to the next visible node, and the
				// hidden node gets visible index -1
				f.Tree.ActiveNode = n[ 2 ];
				n[ 2 ].Visible = false;
				Assert.Same( n[ 3 ], f.Tree.ActiveNode );
				Assert.Equal( -1, n[ 2 ].VisibleIndex );
			}
		}

		[Fact]
		public void SettingHideExpansionIndicatorsHidesThemAtOnce()
		{
			using ( TestForm f = new TestForm() )
			{
				Fill( f, false );
				// the pointer is parked outside the control so the OnMouseLeave setting applies at
				// once
				Cursor.Position = f.Tree.PointToScreen( new Point( f.Tree.Width + 20, f.Tree.Height + 20 ) );
				Application.DoEvents();
				f.Tree.HideExpansionIndicators = HideExpansionIndicators.OnMouseLeave;
				// pumps for about 600 ms (20 × 30 ms) so any fade can finish before the alpha is
				// read
				for ( int i = 0; i < 20; i++, System.Threading.Thread.Sleep( 30 ) )
					Application.DoEvents();
				Assert.Equal( 0, (int)Get( f.Tree, "ExpansionIndicatorAlpha" ) );
			}
		}

		[Fact]
		public void TheWholeTextIsDrawnInsideItsElement()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode d = f.Tree.Nodes.Add( "d", "Denmark" );
				Application.DoEvents();
				Rectangle r = Part<NodeTextUIElement>( d ).Rect;
				Bitmap all = TestForm.Shot( f.Tree );
				// every pixel in the last column of the text element is background, so no glyph
				// reaches the element's right edge
				Assert.All( Enumerable.Range( r.Top, r.Height ), y => Assert.Equal( f.Tree.BackColor.ToArgb(), all.GetPixel( r.Right - 1, y ).ToArgb() ) );
			}
		}

		[Fact]
		public void CanceledBeforeExpandKeepsCollapsed()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f, false );
				// cancels every expansion; A stays collapsed and its child never gets a UI element
				f.Tree.BeforeExpand += ( s, e ) => e.Cancel = true;
				n[ 0 ].Expanded = true;
				Assert.False( n[ 0 ].Expanded );
				Assert.Null( n[ 1 ].UIElement );
			}
		}

		[Fact]
		public void UpdatingBlocksRepaint()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f, false );
				// B's text rectangle is captured while painting is still live, to compare against
				// later
				Rectangle b = Part<NodeTextUIElement>( n[ 3 ] ).Rect;
				string before = Shot( f.Tree, b );
				f.Tree.BeginUpdate();
				UltraTreeNode c = f.Tree.Nodes.Add( "c", "C" );
				n[ 3 ].Text = "Bravo";
				// even a forced Refresh inside BeginUpdate is expected to leave the pixels
				// unchanged and to give the new node no element
				f.Tree.Refresh();
				Assert.Null( c.UIElement );
				Assert.Equal( before, Shot( f.Tree, b ) );
				f.Tree.EndUpdate();
				Application.DoEvents();
				// after EndUpdate the pending node C is laid out directly below B
				Assert.Equal( n[ 3 ].UIElement.Rect.Bottom, c.UIElement.Rect.Top );
			}
		}
	}
}
