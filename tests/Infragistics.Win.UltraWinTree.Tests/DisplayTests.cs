using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	public class DisplayTests
	{
		static void Mouse( UltraTree tree, string handler, object args )
		{
			typeof( Control ).GetMethod( handler, BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( tree, new[] { args } );
		}

		static void Click( UltraTree tree, UIElement element )
		{
			Rectangle r = element.Rect;
			Mouse( tree, "OnMouseDown", new MouseEventArgs( MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0 ) );
			Mouse( tree, "OnMouseUp", new MouseEventArgs( MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0 ) );
			Mouse( tree, "OnClick", System.EventArgs.Empty );
			Application.DoEvents();
		}

		static UIElement Part<T>( UltraTreeNode node )
		{
			return node.UIElement.GetDescendant( typeof( T ) );
		}

		static UltraTreeNode[] Fill( TestForm f )
		{
			UltraTreeNode a = f.Tree.Nodes.Add( "a", "A" );
			UltraTreeNode a1 = a.Nodes.Add( "a1", "A1" );
			a.Nodes.Add( "a2", "A2" );
			UltraTreeNode b = f.Tree.Nodes.Add( "b", "B" );
			Application.DoEvents();
			return new[] { a, a1, b };
		}

		[Fact]
		public void VisibleNodesAreDrawnInRowsAtTheirIndent()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f );
				n[ 0 ].Expanded = true;
				Application.DoEvents();
				Assert.Equal( n[ 0 ].UIElement.Rect.Bottom, n[ 1 ].UIElement.Rect.Top );
				Assert.Equal( f.Tree.IndentResolved, Part<NodeTextUIElement>( n[ 1 ] ).Rect.X - Part<NodeTextUIElement>( n[ 0 ] ).Rect.X );
				Assert.NotNull( Part<ExpansionIndicatorUIElement>( n[ 0 ] ) );
				Assert.Null( Part<ExpansionIndicatorUIElement>( n[ 1 ] ) );
			}
		}

		[Fact]
		public void ClickingTheIndicatorExpandsAndCollapses()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f );
				int top = n[ 2 ].UIElement.Rect.Top, row = n[ 0 ].UIElement.Rect.Height;
				Click( f.Tree, Part<ExpansionIndicatorUIElement>( n[ 0 ] ) );
				Assert.True( n[ 0 ].Expanded );
				Assert.Equal( top + 2 * row, n[ 2 ].UIElement.Rect.Top );
				Click( f.Tree, Part<ExpansionIndicatorUIElement>( n[ 0 ] ) );
				Assert.False( n[ 0 ].Expanded );
				Assert.Equal( top, n[ 2 ].UIElement.Rect.Top );
			}
		}

		[Fact]
		public void ClickingTextActivatesTheNode()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f );
				Click( f.Tree, Part<NodeTextUIElement>( n[ 2 ] ) );
				Assert.Same( n[ 2 ], f.Tree.ActiveNode );
			}
		}

		[Fact]
		public void ScrollingMovesTopNodeAndCollapseKeepsItsAncestor()
		{
			using ( TestForm f = new TestForm( 200, 100 ) )
			{
				for ( int i = 0; i < 30; i++ )
					f.Tree.Nodes.Add( "n" + i, "N" ).Nodes.Add( "c" + i, "C" );
				Application.DoEvents();
				VScrollBar bar = f.Tree.Controls.OfType<VScrollBar>().Single();
				int max = bar.Maximum;
				f.Tree.Nodes[ 1 ].Expanded = true;
				Application.DoEvents();
				Assert.True( bar.Visible );
				Assert.Equal( max + 1, bar.Maximum );
				Mouse( f.Tree, "OnMouseWheel", new MouseEventArgs( MouseButtons.None, 0, 5, 5, -120 ) );
				Assert.Equal( SystemInformation.MouseWheelScrollLines, f.Tree.TopNode.VisibleIndex );
				f.Tree.TopNode = f.Tree.Nodes[ 1 ].Nodes[ 1 ];
				f.Tree.Nodes[ 1 ].Expanded = false;
				Application.DoEvents();
				Assert.Same( f.Tree.Nodes[ 1 ], f.Tree.TopNode );
			}
		}

		[Fact]
		public void WindowsVistaResolvesIndentAndIndicators()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f );
				n[ 0 ].Expanded = true;
				f.Tree.Indent = 40;
				Application.DoEvents();
				Bitmap standard = Shot( f.Tree, Part<ExpansionIndicatorUIElement>( n[ 0 ] ).Rect );
				Assert.Equal( 40, f.Tree.IndentResolved );
				f.Tree.DisplayStyle = UltraTreeDisplayStyle.WindowsVista;
				Application.DoEvents();
				Bitmap vista = Shot( f.Tree, Part<ExpansionIndicatorUIElement>( n[ 0 ] ).Rect );
				Assert.Equal( f.Tree.IndentResolved, Part<NodeTextUIElement>( n[ 1 ] ).Rect.X - Part<NodeTextUIElement>( n[ 0 ] ).Rect.X );
				Assert.NotEqual( 40, f.Tree.IndentResolved );
				Assert.Contains( Enumerable.Range( 0, standard.Width * standard.Height ), i => standard.GetPixel( i % standard.Width, i / standard.Width ) != vista.GetPixel( i % standard.Width, i / standard.Width ) );
			}
		}

		static Bitmap Shot( UltraTree tree, Rectangle r )
		{
			Bitmap all = new Bitmap( tree.Width, tree.Height );
			tree.DrawToBitmap( all, new Rectangle( Point.Empty, tree.Size ) );
			return all.Clone( new Rectangle( r.X, r.Y, 9, 9 ), all.PixelFormat );
		}

		[Fact]
		public void CanceledBeforeExpandKeepsTheNodeCollapsed()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f );
				int after = 0;
				f.Tree.BeforeExpand += ( s, e ) => e.Cancel = true;
				f.Tree.AfterExpand += ( s, e ) => after++;
				n[ 0 ].Toggle();
				Assert.False( n[ 0 ].Expanded );
				Assert.Equal( 0, after );
				Assert.Null( n[ 1 ].UIElement );
			}
		}

		[Fact]
		public void UpdatingBlocksRepaintUntilEndUpdate()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f );
				f.Tree.BeginUpdate();
				UltraTreeNode c = f.Tree.Nodes.Add( "c", "C" );
				f.Tree.Refresh();
				Application.DoEvents();
				Assert.Null( c.UIElement );
				f.Tree.EndUpdate();
				Application.DoEvents();
				Assert.Equal( n[ 2 ].UIElement.Rect.Bottom, c.UIElement.Rect.Top );
			}
		}
	}
}
